/*
 * Binds the SDK's abstract Java parser class with no members beyond its class lookup, threshold
 * and wrapping constructor; being abstract, it can only be instantiated through a subclass.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKParser']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKParser", DoNotGenerateAcw=true)]
	public abstract class VKParser : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKParser", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKParser); }
		}

		protected VKParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
