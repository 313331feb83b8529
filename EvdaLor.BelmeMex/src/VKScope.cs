using System;
using Android.Runtime;

namespace BelmeMex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk']/class[@name='VKScope']"
	[global::Android.Runtime.Register ("com/vk/sdk/VKScope", DoNotGenerateAcw=true)]
	public class VKScope : global::Java.Lang.Object {

		/// <summary>
		/// Keeps the Java field name (the app names it so); the value is the scope string the login
		/// asks for, a token that does not expire.
		/// </summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk']/class[@name='VKScope']/field[@name='OFFLINE']"
		[Register ("OFFLINE")]
		public const string OFFLINE = (string) "offline";

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/VKScope", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKScope); }
		}

		protected VKScope (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
