/*
 * Tracks which series the user wants new-episode notifications for, and keeps three copies in
 * step: an in-memory set, local NotificationSeries records, and the remote account. The
 * constructor fills the set from local records flagged Notify. On login, a background pull makes
 * the local copies match the server list; on logout, the local records are dropped and the set is
 * emptied. SetNeedNotify changes memory first, then local storage, and then sends the change to
 * the server without awaiting it. The set is locked on every access because the login sync runs on
 * a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
	internal class NewsNotificationService
	{
		private readonly IRemoteRepository remoteRepository;
		private readonly ILocalRepository localRepository;
		private readonly IUserService userService;
		/// <summary>
		/// Guarded by locking on itself, and read by IsNeedNotification, so the sync thread and UI
		/// callers never touch it at the same time.
		/// </summary>
		private readonly HashSet<int> seriesToNotify = new HashSet<int>();

		public NewsNotificationService(IRemoteRepository remoteRepository, ILocalRepository localRepository, IUserService userService)
		{
			this.remoteRepository = remoteRepository;
			this.localRepository = localRepository;
			this.userService = userService;

			foreach(var notificationSeries in localRepository.GetAll<NotificationSeries>())
			{
				if (notificationSeries.Notify)
				{
					this.seriesToNotify.Add(notificationSeries.SeriesId);
				}
			}

			this.userService.LoginStateChanged += OnLoginStateChanged;
		}

		private void OnLoginStateChanged(object sender, bool isLoggedIn)
		{
			if (isLoggedIn)
			{
				// Fire-and-forget, so an exception inside UpdateNotificationSettings is not
				// observed by anyone.
				Task.Run(() => this.UpdateNotificationSettings());
			}
			else
			{
				this.localRepository.Drop<NotificationSeries>();
				lock (this.seriesToNotify) this.seriesToNotify.Clear();
			}
		}

		public bool IsNeedNotification(int seriesId)
		{
			// Both conditions must hold, so a series in the set still reports false while the user
			// is logged out.
			lock (this.seriesToNotify) return this.userService.IsLoggedIn && this.seriesToNotify.Contains(seriesId);
		}

		public async Task<bool> IsNewsletterSubscribed()
		{
			// A failed response yields false rather than an exception, so callers cannot tell "not
			// subscribed" from "request failed".
			var response = await Task.Run(() => this.remoteRepository.GetNewsLatterSubscription());

			return response.IsSuccess && response.Data;
		}

		public void SetNeedNotify(int seriesId, bool needNotify)
		{
			if (needNotify)
			{
				lock (this.seriesToNotify) this.seriesToNotify.Add(seriesId);
			}
			else
			{
				lock (this.seriesToNotify) this.seriesToNotify.Remove(seriesId);
			}

		    // A storage failure is only logged, so the remote update below is still sent; memory
		    // and local storage may then disagree until the next login sync.
		    try
		    {
                if (needNotify)
                {
                    this.localRepository.InsertOrReplace(new NotificationSeries() { SeriesId = seriesId, Notify = true });
                }
                else
                {
                    this.localRepository.Delete<NotificationSeries>(seriesId);
                }
            }
		    catch (Exception e)
		    {
		        Logger.Error(e);
		    }
			Task.Run(() => this.remoteRepository.SetNotificationToSeries(seriesId, needNotify));
		}

		public void SetNeedNotify(List<Tuple<int, bool>> notifyState, bool monthlyUpdate)
		{
			foreach (var state in notifyState)
			{
				if (state.Item2)
				{
					lock (this.seriesToNotify) this.seriesToNotify.Add(state.Item1);
				}
				else
				{
					lock (this.seriesToNotify) this.seriesToNotify.Remove(state.Item1);
				}

                try
                {
                    if (state.Item2)
                    {
                        this.localRepository.InsertOrReplace(new NotificationSeries() { SeriesId = state.Item1, Notify = true });
                    }
                    else
                    {
                        this.localRepository.Delete<NotificationSeries>(state.Item1);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            }
			// ContinueWith with default options runs the newsletter update after the series update
			// finishes, whether that task succeeded or faulted.
			Task.Run(() => this.remoteRepository.SetNotificationToSeries(notifyState))
				.ContinueWith(t => this.remoteRepository.SetNewsLetterSubscription(monthlyUpdate));
		}

		private void UpdateNotificationSettings()
		{
			var response = this.remoteRepository.GetSeriesNotifications();
			if (response.IsSuccess)
			{
                HashSet<int> seriesToRemove;
                // A snapshot is copied so the server data can be compared without holding the
                // lock; any ids still left after the loop are ones the server no longer lists. For
                // example, local {1,2} and server [2,3]: 3 is inserted, 2 is kept, 1 is deleted,
                // leaving {2,3}.
                lock (this.seriesToNotify) seriesToRemove = new HashSet<int>(this.seriesToNotify);
				foreach (var id in response.Data)
				{
				    // Remove returning false means the id was not tracked locally yet, so only
				    // then is a new record written.
				    if (!seriesToRemove.Remove(id))
				    {
                        this.localRepository.InsertOrReplace(new NotificationSeries() { SeriesId = id, Notify = true });
                    }
					lock (this.seriesToNotify) this.seriesToNotify.Add(id);
				}
			    foreach (var id in seriesToRemove)
			    {
			        this.localRepository.Delete<NotificationSeries>(id);
			        lock (this.seriesToNotify) this.seriesToNotify.Remove(id);
			    }
			}
		}
	}
}
