/*
 * Lets managed code hold the Java upload-image class as a peer with no members beyond its class
 * lookup, threshold and wrapping constructor, so the runtime can wrap such objects when Java hands
 * them over.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Photos
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api.photo']/class[@name='VKUploadImage']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/photo/VKUploadImage", DoNotGenerateAcw=true)]
	public class VKUploadImage : global::Java.Lang.Object {
		/// <summary>
		/// Filled by the first read of class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/photo/VKUploadImage", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKUploadImage); }
		}

		protected VKUploadImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
