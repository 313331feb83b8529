/*
 * Wraps an existing Java response object so managed code can read its parsedModel field. Instances
 * come only from the runtime, through the protected handle constructor. The class lookup and the
 * field ID are each resolved once and then kept in static fields for later reads.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKResponse']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKResponse", DoNotGenerateAcw=true)]
	public class VKResponse : global::Java.Lang.Object {

		static IntPtr parsedModel_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKResponse']/field[@name='parsedModel']"
		[Register ("parsedModel")]
		public global::Java.Lang.Object ParsedModel {
			get {
				// Zero means the field ID has not been looked up yet. The first read resolves it
				// through class_ref, and every later read reuses it.
				if (parsedModel_jfieldId == IntPtr.Zero)
					parsedModel_jfieldId = JNIEnv.GetFieldID (class_ref, "parsedModel", "Ljava/lang/Object;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.GetObjectField (Handle, parsedModel_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKResponse", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKResponse); }
		}

		protected VKResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
