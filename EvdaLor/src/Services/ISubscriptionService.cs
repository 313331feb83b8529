/*
 * Contract for subscription lookups by one series id or by a set of series, with a hook for a
 * successful subscribe and a state-change event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
	interface ISubscriptionService
	{
		Task Initialize();

		Task<List<Subscription>> GetSubscriptoins(int seriesId);

		Task<List<Subscription>> GetSubscriptoins(IEnumerable<Series> series);

		void OnSuccessSubscribe(Subscription subscription);

		event System.EventHandler SubscriptionStateChanged;
	}
}
