/*
 * Describes an in-app purchase row stored in the SQLite table inapp and keyed by Id. Its display
 * fields notify bindings through SetProperty.
 */
using SQLite;

namespace EvdaLor.DataModel {
    [Table("inapp")]
    public class InApp: Mvvm.ObservableObject {
        /// <summary>
        /// This is a single shared instance, so any change made to it is seen everywhere NotFound
        /// is used.
        /// </summary>
        public static readonly InApp NotFound = new InApp();

        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// TierId and Currency are plain auto-properties, so changing them raises no notification,
        /// unlike Price, IsEnabled, IconImageUrl, IsFree and Discount.
        /// </summary>
        public string TierId { get; set; }
        public string Price {
            get { return price; }
            set { SetProperty(ref price, value); }
        }
        public string Currency { get; set; }
        public bool IsEnabled {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }

        public string IconImageUrl {
            get { return iconImageUrl; }
            set { SetProperty(ref iconImageUrl, value); }
        }

        public bool IsFree {
            get { return isFree; }
            set { SetProperty(ref isFree, value); }
        }

        /// <summary>
        /// Price reads as the localized Unavailable text until a value is assigned.
        /// </summary>
        private string price = Localization.AppResources.Unavailable;
        private bool isEnabled;
        private string iconImageUrl;
        private bool isFree;
        private int discount;

        public int Discount {
            get { return discount; }
            set { SetProperty(ref discount, value); }
        }
    }
}
