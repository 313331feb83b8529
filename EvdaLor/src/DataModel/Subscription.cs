/*
 * Describes one subscription offer or active subscription for a series, stored in "subscription",
 * with IsActive and Price set through SetProperty. Create fills only SeriesId and the type.
 * UpdateInApp later copies price and discount from an InApp. The Ignore properties turn the type,
 * dates and discount into localized display strings on each read.
 */
using System;
using System.Windows.Input;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("subscription")]
    public class Subscription : ObservableObject
    {
        private bool isActive;
        private string price;

        /// <summary>
        /// InAppId, dates and Discount stay at their defaults until assigned.
        /// </summary>
        public static Subscription Create(int seriesId, SubscriptionType subscriptionType)
        {
            return new Subscription
            {
                SeriesId = seriesId,
                SubscriptionType = subscriptionType
            };
        }

        public int InAppId { get; set; }

        public int SeriesId { get; set; }

        public bool CanSubscribe { get; set; }

        public SubscriptionType SubscriptionType { get; set; }

        public bool IsActive
        {
            get { return isActive; }
            set { SetProperty(ref isActive, value); }
        }

        public string Price
        {
            get { return price; }
            set { SetProperty(ref price, value); }
        }

        public DateTime StartDate { get; set; }

        public DateTime ExpirationDate { get; set; }

        public DateTime RenewExpirationDate { get; set; }

        public int Discount { get; set; }

        /// <summary>
        /// TimeSpan.Days truncates toward zero: 36 hours left gives 1, and a date 12 hours past
        /// gives 0.
        /// </summary>
        public int DaysToExpiration
        {
            get { return (ExpirationDate - DateTime.Now).Days; }
        }

        [Ignore]
        public string DiscountString
        {
            // A Discount of 15 reads "-15%"; 0 reads "-0%".
            get { return string.Format("-{0}%", Discount); }
        }

        [Ignore]
        public string Title
        {
            get
            {
                // Any type other than Monthly gets the annual title.
                return SubscriptionType == SubscriptionType.Monthly
                    ? AppResources.SubscriptionMonthly
                    : AppResources.SubscriptionAnnual;
            }
        }

        [Ignore]
        public string Description
        {
            get
            {
                // Only Annual shows the renewal year, taken from RenewExpirationDate; any other
                // type gets the monthly text.
                return SubscriptionType == SubscriptionType.Annual
                    ? string.Format(AppResources.SubscriptionIssueOfYearFormat, RenewExpirationDate.Year)
                    : AppResources.SubscriptionIssueOfMonth;
            }
        }

        [Ignore]
        public string RenewTitle
        {
            get { return AppResources.SubscriptionRenew; }
        }

        [Ignore]
        public string ActivityTitle
        {
            get { return string.Format(AppResources.SubscriptionActiveToFormat, Title); }
        }

        [Ignore]
        public string ExpirationDateString
        {
            // Month names follow the current culture.
            get { return ExpirationDate.ToString("dd MMMM yyyy"); }
        }

        [Ignore]
        public ICommand SubscribeCommand { get; set; }

        /// <summary>
        /// A null inApp shows the unavailable text as the price and resets Discount to 0.
        /// </summary>
        public void UpdateInApp(InApp inApp)
        {
            Price = inApp == null ? AppResources.Unavailable : inApp.Price;
            Discount = inApp?.Discount ?? 0;
        }
    }
}
