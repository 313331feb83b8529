/*
 * Implements ISubscriptionService with no-op behaviour: Initialize completes at once, both lookups
 * return a new empty list whatever the input, and OnSuccessSubscribe does nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
	class EmptySubscriptionService : ISubscriptionService
	{
		public Task Initialize()
		{
			return Task.FromResult(true);
		}

		public Task<List<Subscription>> GetSubscriptoins(int seriesId)
		{
			return Task.FromResult(new List<Subscription>());
		}

		public Task<List<Subscription>> GetSubscriptoins(IEnumerable<Series> series)
		{
			return Task.FromResult(new List<Subscription>());
		}

		public void OnSuccessSubscribe(Subscription subscription)
		{
		}

		/// <summary>
		/// Nothing in this class raises this event, so subscribers are never notified.
		/// </summary>
		public event System.EventHandler SubscriptionStateChanged;
	}
}
