/*
 * Holds app-wide settings: the API base path, request timeouts, retry and suspend intervals, the
 * access-token header name, third-party identifiers and a few UI thresholds, with units given by
 * the Ms, Sec and Min suffixes.
 */
using Xamarin.Forms;
using EvdaLor.DataModel;

namespace EvdaLor.Const
{
	public static class Config
	{
        public const string TestConnectionUrl = "http://apple.com";
        /// <summary>
        /// ApiPath has a setter, so it can be replaced at run time.
        /// </summary>
        public static string ApiPath { get; set; } = "http://app.example/api/";
		/// <summary>
		/// Const values are copied into every compiled caller, so changing one requires rebuilding
		/// the code that references it.
		/// </summary>
		public const bool CacheAllCommandExceptions = false;
		public const int RequestTimeoutMs = 30000;
		public const int RequestTimeoutMaxMs = 90000;
        public const int PageDownloadTimeoutMs = 90000;
		public const int RetryDelaySec = 5;
		public const int SuspendTimeSec = 300;
		public const int MinTimeToReloadPageMin = 5;
		public const int LocalizationId = 1;
		public const int MinPageRefreshDelaySec = 10;
		public const string TokenHeader = "X-BC-ACCESS-TOKEN";
		public const string DownloadFolder = "lib";

		public static string AppVersion 
		{
			get 
			{
				// If VerisionNoText has not been set it is null, which string concatenation treats
				// as empty, leaving just the label and a trailing space.
				return Localization.AppResources.AppVersion + " " + VerisionNoText;
			}
		}

        public static string VerisionNoText { get; set; }

		public static string GetVKAppId() 
		{
			return "VK_APP_ID";
		}

        public static string GetVKSecret()
        {
            return "VK_APP_SECRET";
        }

        public const int VkMobileAppId = 0;
        public const string FbMobileTest = "FB_TEST_APP_ID";

        public const string FbMobileAppId = "FB_APP_ID";

        public const string NotificationAppId = "NOTIFICATION_APP_ID";
        public const string AppsFlyerKey = "APPSFLYER_KEY";
        public const string AppleAppId = "APPLE_APP_ID";

        public const string DroidMarketKey = "ANDROID_MARKET_PUBLIC_KEY";

        public const string HockeyKeyAndroid = "HOCKEYAPP_ANDROID_KEY";
        public const string HockeyKeyIOS = "HOCKEYAPP_IOS_KEY";

		/// <summary>
		/// These read-only static fields, unlike the constants, are read at run time from this
		/// class.
		/// </summary>
		public static readonly int MinSinglesCountToGroupping = 13;
		public static readonly int TapToShowHiddenDelaySec = 2;
		public static readonly int TapToShowHiddenCount = 5;
		public static readonly string SuppurtEmailPath = "support@app.example";
        public static readonly string DroidGamePackageName ="com.example.game";
        public static readonly string iOSGamePackageName = "com.example.game.ios";
        public static readonly string iOSGameAppId = "IOS_GAME_APP_ID";
	}
}
