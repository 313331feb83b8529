/*
 * Builds the localized text for one expiring subscription and holds a callback that navigates to
 * its series.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;

namespace EvdaLor.Services
{
	public class SubscriptionExpiredNotification
	{
		public readonly string Message;
		private readonly Func<Task> navigateToSeriesTask;

		public SubscriptionExpiredNotification(Subscription subscription, string seriesName, Func<Task> navigateToSeriesTask)
		{
			// Zero days uses the "today" wording. Otherwise the count is joined with the
			// pluralized day word, for example 3 becomes "3 " plus the form chosen for 3.
			if (subscription.DaysToExpiration == 0)
			{
				this.Message = string.Format(AppResources.SubscriptionExpireMessageTodayFormat, seriesName);
			}
			else
			{
				this.Message = string.Format(AppResources.SubscriptionExpireMessageFormat, seriesName, subscription.DaysToExpiration + " " + LanguageHelper.Pluralize(subscription.DaysToExpiration, AppResources.SubscriptionTimeStampDays));
			}

			this.navigateToSeriesTask = navigateToSeriesTask;
		}

		public Task NavigateTask()
		{
			// Returns null, not a completed task, when no callback was given.
			return navigateToSeriesTask?.Invoke();
		}
	}
}
