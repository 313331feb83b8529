/*
 * Holds the per-user settings row, keyed by UserId, with two flags set through SetProperty.
 */
using SQLite;
using EvdaLor.Mvvm;

namespace EvdaLor.DataModel
{
    [Table("settings")]
    public class UserSettings : ObservableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettings"/> class.
        /// </summary>
        public UserSettings()
        {
            // New settings download content on Wi-Fi only, follow the system language and belong
            // to user 0; HideGameWidget stays false.
            ContentDownloadWifiOnly = true;
            Language = Language.System;
            UserId = 0;
        }

        [PrimaryKey]
        public int UserId { get; set; }

        public Language Language { get; set; }

        private bool contentDownloadWifiOnly;

        public bool ContentDownloadWifiOnly
        {
            get { return contentDownloadWifiOnly; }
            set { SetProperty(ref contentDownloadWifiOnly, value); }
        }

        private bool hideGameWidget;

        public bool HideGameWidget
        {
            get { return hideGameWidget; }
            set
            {
                SetProperty(ref hideGameWidget, value);
            }
        }
    }
}
