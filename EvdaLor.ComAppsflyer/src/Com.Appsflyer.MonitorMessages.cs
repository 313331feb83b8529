using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']"
	[global::Android.Runtime.Register ("com/appsflyer/MonitorMessages", DoNotGenerateAcw=true)]
	public abstract class MonitorMessages : global::Java.Lang.Object {
		/// <summary>
		/// The internal constructor keeps code outside this assembly from subclassing it; the type
		/// serves only as a holder for constants.
		/// </summary>
		internal MonitorMessages ()
		{}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='BROADCAST_ACTION']"
		[Register ("BROADCAST_ACTION")]
		public const string BroadcastAction = (string) "com.appsflyer.MonitorBroadcast";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='DEV_KEY_MISSING']"
		[Register ("DEV_KEY_MISSING")]
		public const string DevKeyMissing = (string) "DEV_KEY_MISSING";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='ERROR']"
		[Register ("ERROR")]
		public const string Error = (string) "ERROR";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='EVENT_CREATED_WITH_NAME']"
		[Register ("EVENT_CREATED_WITH_NAME")]
		public const string EventCreatedWithName = (string) "EVENT_CREATED_WITH_NAME";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='EVENT_DATA']"
		[Register ("EVENT_DATA")]
		public const string EventData = (string) "EVENT_DATA";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='EVENT_IDENTIFIER']"
		[Register ("EVENT_IDENTIFIER")]
		public const string EventIdentifier = (string) "eventIdentifier";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='MESSAGE']"
		[Register ("MESSAGE")]
		public const string Message = (string) "message";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='PACKAGE']"
		[Register ("PACKAGE")]
		public const string Package = (string) "packageName";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='PERMISSION_INTERNET_MISSING']"
		[Register ("PERMISSION_INTERNET_MISSING")]
		public const string PermissionInternetMissing = (string) "PERMISSION_INTERNET_MISSING";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='PROCESS_ID']"
		[Register ("PROCESS_ID")]
		public const string ProcessId = (string) "pid";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='SDK_VERSION']"
		[Register ("SDK_VERSION")]
		public const string SdkVersion = (string) "sdk";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='SERVER_CALL_FAILED']"
		[Register ("SERVER_CALL_FAILED")]
		public const string ServerCallFailed = (string) "SERVER_CALL_FAILED";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='SERVER_RESPONSE_CODE']"
		[Register ("SERVER_RESPONSE_CODE")]
		public const string ServerResponseCode = (string) "SERVER_RESPONSE_CODE";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='START_TRACKING']"
		[Register ("START_TRACKING")]
		public const string StartTracking = (string) "START_TRACKING";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='TEST_INTEGRATION_ACTION']"
		[Register ("TEST_INTEGRATION_ACTION")]
		public const string TestIntegrationAction = (string) "com.appsflyer.testIntgrationBroadcast";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='MonitorMessages']/field[@name='VALUE']"
		[Register ("VALUE")]
		public const string Value = (string) "value";
	}
}
