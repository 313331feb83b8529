using System;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApiConst']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKApiConst", DoNotGenerateAcw=true)]
	public class VKApiConst : global::Java.Lang.Object {

		/// <summary>
		/// Request parameter names; the values are the names the VK API reads, so they must not
		/// change.
		/// </summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApiConst']/field[@name='FIELDS']"
		[Register ("FIELDS")]
		public const string Fields = (string) "fields";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApiConst']/field[@name='TEXT']"
		[Register ("TEXT")]
		public const string Text = (string) "text";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApiConst']/field[@name='USER_ID']"
		[Register ("USER_ID")]
		public const string UserId = (string) "user_id";

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKApiConst", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiConst); }
		}

		protected VKApiConst (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
