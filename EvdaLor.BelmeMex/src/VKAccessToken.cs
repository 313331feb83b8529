/*
 * Gives managed code read access to two string fields of a Java access-token object. Each property
 * resolves its field ID once. On every read it then fetches the field from Java and converts it to
 * a new .NET string, so the value reflects the Java object's current state. Neither field can be
 * written from here.
 */
using System;
using Android.Runtime;

namespace BelmeMex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk']/class[@name='VKAccessToken']"
	[global::Android.Runtime.Register ("com/vk/sdk/VKAccessToken", DoNotGenerateAcw=true)]
	public class VKAccessToken : global::Java.Lang.Object {

		static IntPtr accessToken_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk']/class[@name='VKAccessToken']/field[@name='accessToken']"
		[Register ("accessToken")]
		public string AccessToken {
			get {
				// Zero means the ID is still unresolved; the lookup runs once, against the class
				// found through class_ref.
				if (accessToken_jfieldId == IntPtr.Zero)
					accessToken_jfieldId = JNIEnv.GetFieldID (class_ref, "accessToken", "Ljava/lang/String;");
				// GetObjectField returns a local reference, and TransferLocalRef lets GetString
				// release it after the conversion.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, accessToken_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr userId_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk']/class[@name='VKAccessToken']/field[@name='userId']"
		[Register ("userId")]
		public string UserId {
			get {
				if (userId_jfieldId == IntPtr.Zero)
					userId_jfieldId = JNIEnv.GetFieldID (class_ref, "userId", "Ljava/lang/String;");
				// Same pattern as AccessToken: each read fetches the field from Java again rather
				// than keeping an earlier value.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, userId_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/VKAccessToken", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKAccessToken); }
		}

		protected VKAccessToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
