/*
 * Shows in-app notifications that arrive through Xamarin.Forms MessagingCenter: new-single alerts,
 * support-message dialogs, and a register prompt. It also turns expiring subscriptions into
 * notifications for a delegate. Single alerts are queued and drained only while the main screen is
 * shown, which OnMainScreenDidShow and OnMainScreenWillHide toggle. Dialog sequences run on the
 * main thread through MainThread.Enqueue and share a one-slot semaphore, so single alerts and
 * support dialogs never overlap. Subclasses decide how the register message is applied through
 * SetNeedRegisterOverride.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Navigation;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms;

namespace EvdaLor.Services
{
	internal abstract class NotificationService
	{
		private readonly Queue<NotificationsSingleInfo> singleQueue = new Queue<NotificationsSingleInfo>();
		/// <summary>
		/// One slot, so only one dialog sequence runs at a time; each sequence releases it in a
		/// finally block.
		/// </summary>
		private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);

		private readonly IUIFacadeService uiFacadeService;
		private readonly IContentService contentService;
		private readonly IRemoteRepository remoteRepository;

		/// <summary>
		/// If no delegate has been set, expired-subscription lists are dropped by the
		/// null-conditional invoke.
		/// </summary>
		private Action<List<SubscriptionExpiredNotification>> displayNotifications;
		private bool canShow;
		/// <summary>
		/// Read by OnNeedRegister, which shows the register alert only when this flag is true.
		/// </summary>
		private bool needRegister;

		protected NotificationService(IUIFacadeService uiFacadeService, IContentService contentService, IRemoteRepository remoteRepository)
		{
			this.uiFacadeService = uiFacadeService;
			this.contentService = contentService;
			this.remoteRepository = remoteRepository;

			// Senders must publish with these exact message names and payload types, or the
			// handlers never run.
			MessagingCenter.Subscribe<NotificationsSingleInfo>(this, "NotificationSingle", this.OnNewSingle);
			MessagingCenter.Subscribe<NotificationsNeedRegister>(this, "NotificationRegister", this.OnNeedRegister);
			MessagingCenter.Subscribe<INetworkService>(this, "HasNewSupprotMessages", this.OnNewSupportMessages);
		}

		public void SetDisplayNotificationDelegate(Action<List<SubscriptionExpiredNotification>> displayNotifications)
		{
			this.displayNotifications = displayNotifications;
		}

		public void SetNeedRegisterMessage(bool needSendMessage)
		{
			needRegister = needSendMessage;
			SetNeedRegisterOverride(needSendMessage, AppResources.NotificationRegisterTitle, AppResources.NotificationRegisterMessage);
		}

		protected abstract void SetNeedRegisterOverride(bool needSenedRegister, string title, string message);

		/// <summary>
		/// async void, so exceptions surface on the synchronization context, not to the caller.
		/// Series ids are de-duplicated so each series is fetched once. Subscriptions whose series
		/// is not found are skipped, and the delegate is not called when none remain.
		/// </summary>
		public async void SetExpiredSubscriptions(List<Subscription> subscriptions)
		{
			Dictionary<int, Series> series = await Task.Run(() => this.contentService.GetSeries(subscriptions.Select(s => s.SeriesId).Distinct()).ToDictionary(s => s.Id));
			var expiredSubscriptions = new List<SubscriptionExpiredNotification>();
			foreach (var subscription in subscriptions)
			{
				Series expiredSeries;
				if (series.TryGetValue(subscription.SeriesId, out expiredSeries))
				{
					// expiredSeries is declared inside the loop, so each lambda captures its own
					// series and navigates there.
					var notification = new SubscriptionExpiredNotification(subscription, expiredSeries.Name, () => this.uiFacadeService.ContentItemsNavigator.NavigateToAsync(expiredSeries));
					expiredSubscriptions.Add(notification);
				}
			}
			if (expiredSubscriptions.Count > 0)
			{
				this.displayNotifications?.Invoke(expiredSubscriptions);
			}
		}

		public void OnMainScreenDidShow()
		{
			canShow = true;

			// Drains alerts that were queued while the screen was hidden.
			this.ProcessSingleQueue();
		}

		public void OnMainScreenWillHide()
		{
			this.canShow = false;
		}

		private void OnNewSingle(NotificationsSingleInfo notificationsSingleInfo)
		{
			// Always queued; while hidden, the alert waits for the next OnMainScreenDidShow.
			singleQueue.Enqueue(notificationsSingleInfo);
			if (this.canShow)
			{
				this.ProcessSingleQueue();
			}
		}

		private void OnNewSupportMessages(INetworkService networkService)
		{
			var newMessagesResponse = this.remoteRepository.GetSupportMessages();

			if (!newMessagesResponse.IsSuccess)
			{
				return;
			}

			// Only unviewed messages are shown. They are marked viewed before any dialog appears,
			// so dismissing the dialogs does not bring them back.
			var newMessages = newMessagesResponse.Data.Where(m => !m.IsViewed).ToList();

			if (newMessages.Count == 0)
			{
				return;
			}

			if (newMessagesResponse.IsSuccess)
			{
				this.remoteRepository.MarkSuppartMessagesAsViewed(newMessages);
			}

			MainThread.Enqueue(async () =>
			{
				await this.semaphore.WaitAsync();
				try
				{
					foreach (var message in newMessages)
					{
						// One dialog per message, with a 350 ms pause after each. Accepting opens
						// the support screen with the full message list, not only the new ones,
						// waits for it to close, and stops the loop. Declining moves on to the
						// next message.
						var dialogResult = await this.uiFacadeService.DialogService.DisplayDialogAsync<SupprotMessageDialogViewModel>(vm => vm.Message = message);

						if (dialogResult.Result)
						{
							var viewModel = await this.uiFacadeService.MainPageNavigator.PushSubStackAsync<SupportMessageViewModel>(vm => vm.SetInitialMessages(newMessagesResponse.Data));
							await viewModel.GetResultAsync;
							await Task.Delay(350);
							break;
						}
						else
						{
							await Task.Delay(350);
						}
					}
				}
				finally
				{
					// Released in a finally block, so an exception above does not leave later
					// notification queues waiting.
					this.semaphore.Release();
				}
			});
		}

		private void ProcessSingleQueue()
		{
			MainThread.Enqueue(async () =>
			{
				await this.semaphore.WaitAsync();
				try
				{
					// The count is checked again on each pass, so alerts enqueued while a dialog
					// is open are handled in the same run; later queued runs then find the queue
					// empty.
					while (this.singleQueue.Count > 0)
					{
						var info = this.singleQueue.Dequeue();
						var single = await Task.Run(() => this.contentService.GetSingle(info.SingleId));
						var series = await Task.Run(() => this.contentService.GetSeries(info.SeriesId));

						// The message shows the single's episode number within its series.
						var shouldNavigate = await this.uiFacadeService.DialogService.DisplayAlert(series.Name, string.Format(AppResources.NotificationNewSingleMessageFormat, single.GetInSeriesNumber(series.Id)), AppResources.Read, AppResources.Cancel);

						if (shouldNavigate)
						{
							await this.uiFacadeService.ContentItemsNavigator.NavigateToAsync(single);
						}
					}
				}
				finally
				{
					this.semaphore.Release();
				}
			});
		}

		/// <summary>
		/// The alert depends on the flag set through SetNeedRegisterMessage; the payload's
		/// NeedRegister value is not read.
		/// </summary>
		private async void OnNeedRegister(NotificationsNeedRegister args)
		{
			if (needRegister)
			{
				await this.uiFacadeService.DialogService.DisplayAlert(AppResources.NotificationRegisterTitle, AppResources.NotificationRegisterMessage, AppResources.Ok);
			}
		}
	}
}
