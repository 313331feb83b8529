/*
 * Keeps the subscription list, starting from the locally stored copy and refreshing it from the
 * server at most once per 30 minutes, then attaches each subscription's in-app product and raises
 * an expiration notice. Initialize runs under an async lock, so calls from the getters and from
 * login changes run one after another. Login changes and successful purchases clear the sync time
 * so the next Initialize refetches.
 */
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Services;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvdaLor.Services
{
	class SubscriptionService : ISubscriptionService
	{
		private readonly IRemoteRepository remoteRepository;
		private readonly ILocalRepository localRepository;
		private readonly InAppManager inAppManager;
		private readonly NotificationService notificationService;
		private readonly IUserService userService;
		private readonly AsyncLock locker = new AsyncLock();
		private readonly TimeSpan syncDelay = TimeSpan.FromMinutes(30);
		/// <summary>
		/// MinValue makes the first Initialize sync with the server.
		/// </summary>
		private DateTime initFromServerTime = DateTime.MinValue;
		private List<Subscription> allSubscriptions;
		private bool messageSended;

		public event EventHandler SubscriptionStateChanged;

		public SubscriptionService(IRemoteRepository remoteRepository, 
			ILocalRepository localRepository,
			InAppManager inAppManager,
			NotificationService notificationService, 
			IUserService userService)
		{
			this.remoteRepository = remoteRepository;
			this.localRepository = localRepository;
			this.inAppManager = inAppManager;
			this.notificationService = notificationService;
			this.userService = userService;
			allSubscriptions = localRepository.GetAll<Subscription>();

			userService.LoginStateChanged += OnLoginStateChanged;
		}

		public async Task Initialize()
		{
			using (var releaser = await locker.LockAsync())
			{
				await inAppManager.UpdateInAppsAsync(false);
				await InitServerSubscriptions();
				foreach (var sub in allSubscriptions ?? new List<Subscription>())
				{
					var inApp = inAppManager.GetInApp(sub.InAppId);
					sub.UpdateInApp(inApp);
				}

				SendExpirationSubscriptionsMessageIfNeeded(allSubscriptions.ToList());
			}
		}

		/// <summary>
		/// Every call runs Initialize first, so when the server answers the result is at most 30
		/// minutes old.
		/// </summary>
		public async Task<List<Subscription>> GetSubscriptoins(int seriesId)
		{
			await Initialize();
			return allSubscriptions.Where(s => s.SeriesId == seriesId).ToList();
		}

		public async Task<List<Subscription>> GetSubscriptoins(IEnumerable<Series> series)
		{
			await Initialize();

			var ids = new HashSet<int>(series.Select(s => s.Id));
			return allSubscriptions.Where(s => ids.Contains(s.SeriesId)).ToList();
		}

		/// <summary>
		/// A login or logout clears the sync time and notice flag before reinitializing, so
		/// subscriptions are fetched again at once and the notice may be sent again.
		/// </summary>
		private async void OnLoginStateChanged(object sender, bool isLoggeidIn)
		{
			initFromServerTime = DateTime.MinValue;
			messageSended = false;
			await Initialize();
		}

		/// <summary>
		/// Example: after a sync at 10:00, calls until 10:30 return early and one at 10:31 fetches.
		/// On failure the list and sync time stay, so the next call retries; on success the local
		/// table is rewritten and the server list replaces allSubscriptions.
		/// </summary>
		private async Task InitServerSubscriptions()
		{
			if (initFromServerTime + syncDelay > DateTime.Now)
			{
				return;
			}

			var response = await Task.Run(() => remoteRepository.GetSubscriptions());
			if (!response.IsSuccess)
			{
				return;
			}

			if (allSubscriptions.Count > 0)
			{
				localRepository.Drop<Subscription>();
			}

			if (response.Data.Count > 0)
			{
				localRepository.InsertOrReplaceAll(response.Data);
			}

			allSubscriptions = response.Data;
			initFromServerTime = DateTime.Now;
		}

		public void OnSuccessSubscribe(Subscription subscription)
		{
			// Clearing the sync time makes the next Initialize refetch instead of waiting out the
			// 30 minutes.
			initFromServerTime = DateTime.MinValue;
			SubscriptionStateChanged?.Invoke(this, EventArgs.Empty);
		}

		private void SendExpirationSubscriptionsMessageIfNeeded(List<Subscription> subscriptions)
		{
			if (messageSended)
			{
				return;
			}
			// Monthly subscriptions count as expiring within 15 days, annual ones within one month;
			// only active, renewable ones are counted.
			var expiredSubscriptions = subscriptions.Where(s => s.IsActive 
				&& s.CanSubscribe
				&& (s.SubscriptionType == SubscriptionType.Monthly && s.ExpirationDate < DateTime.Now.AddDays(15)
				  || s.SubscriptionType == SubscriptionType.Annual && s.ExpirationDate < DateTime.Now.AddMonths(1))).ToList();

			// The flag is set only when something is found, so each Initialize checks again until
			// a notice goes out. Example: a monthly subscription expiring in 10 days counts, an
			// annual one expiring in 40 days does not.
			if (expiredSubscriptions.Count > 0)
			{
				notificationService.SetExpiredSubscriptions(expiredSubscriptions);
				messageSended = true;
			}
		}
	}
}
