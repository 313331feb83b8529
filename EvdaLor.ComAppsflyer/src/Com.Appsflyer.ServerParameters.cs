using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']"
	[global::Android.Runtime.Register ("com/appsflyer/ServerParameters", DoNotGenerateAcw=true)]
	public abstract class ServerParameters : global::Java.Lang.Object {
		/// <summary>
		/// The internal constructor means only this assembly can subclass it; callers use the
		/// constants only.
		/// </summary>
		internal ServerParameters ()
		{}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='ADVERTISING_ID_ENABLED_PARAM']"
		[Register ("ADVERTISING_ID_ENABLED_PARAM")]
		public const string AdvertisingIdEnabledParam = (string) "advertiserIdEnabled";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='ADVERTISING_ID_PARAM']"
		[Register ("ADVERTISING_ID_PARAM")]
		public const string AdvertisingIdParam = (string) "advertiserId";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='ADVERTISING_ID_WITH_GPS']"
		[Register ("ADVERTISING_ID_WITH_GPS")]
		public const string AdvertisingIdWithGps = (string) "isGaidWithGps";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='AFGCM_TOKEN']"
		[Register ("AFGCM_TOKEN")]
		public const string AfgcmToken = (string) "af_gcm_token";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='AF_DEV_KEY']"
		[Register ("AF_DEV_KEY")]
		public const string AfDevKey = (string) "appsflyerKey";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='AF_USER_ID']"
		[Register ("AF_USER_ID")]
		public const string AfUserId = (string) "uid";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='ANDROID_ID']"
		[Register ("ANDROID_ID")]
		public const string AndroidId = (string) "android_id";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='APP_ID']"
		[Register ("APP_ID")]
		public const string AppId = (string) "app_id";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='CHANNEL_SERVER_PARAM']"
		[Register ("CHANNEL_SERVER_PARAM")]
		public const string ChannelServerParam = (string) "channel";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='CONVERSION_DATA_TIMING']"
		[Register ("CONVERSION_DATA_TIMING")]
		public const string ConversionDataTiming = (string) "gcd_conversion_data_timing";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='CURRENT_STORE']"
		[Register ("CURRENT_STORE")]
		public const string CurrentStore = (string) "af_currentstore";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='DEEP_LINK']"
		[Register ("DEEP_LINK")]
		public const string DeepLink = (string) "af_deeplink";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='DEVICE_FINGER_PRINT_ID']"
		[Register ("DEVICE_FINGER_PRINT_ID")]
		public const string DeviceFingerPrintId = (string) "deviceFingerPrintId";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='DEV_KEY']"
		[Register ("DEV_KEY")]
		public const string DevKey = (string) "devkey";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='EVENT_NAME']"
		[Register ("EVENT_NAME")]
		public const string EventName = (string) "eventName";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='EVENT_VALUE']"
		[Register ("EVENT_VALUE")]
		public const string EventValue = (string) "eventValue";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='GOOGLE_INSTANCE_ID']"
		[Register ("GOOGLE_INSTANCE_ID")]
		public const string GoogleInstanceId = (string) "af_google_instance_id";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='INSTALL_STORE']"
		[Register ("INSTALL_STORE")]
		public const string InstallStore = (string) "af_installstore";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='LATEST_CHANNEL_SERVER_PARAM']"
		[Register ("LATEST_CHANNEL_SERVER_PARAM")]
		public const string LatestChannelServerParam = (string) "af_latestchannel";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='LAUNCH_COUNTER']"
		[Register ("LAUNCH_COUNTER")]
		public const string LaunchCounter = (string) "launch_counter";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='OTHER_SDKS']"
		[Register ("OTHER_SDKS")]
		public const string OtherSdks = (string) "af_sdks";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='PLATFORM']"
		[Register ("PLATFORM")]
		public const string Platform = (string) "platform";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='PRE_INSTALL_NAME']"
		[Register ("PRE_INSTALL_NAME")]
		public const string PreInstallName = (string) "af_preinstall_name";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='STATUS_TYPE']"
		[Register ("STATUS_TYPE")]
		public const string StatusType = (string) "statType";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='TIMESTAMP']"
		[Register ("TIMESTAMP")]
		public const string Timestamp = (string) "af_timestamp";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='TIME_PASSED_SINCE_LAST_LAUNCH']"
		[Register ("TIME_PASSED_SINCE_LAST_LAUNCH")]
		public const string TimePassedSinceLastLaunch = (string) "timepassedsincelastlaunch";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='ServerParameters']/field[@name='TIME_SPENT_IN_APP']"
		[Register ("TIME_SPENT_IN_APP")]
		public const string TimeSpentInApp = (string) "time_in_app";
	}
}
