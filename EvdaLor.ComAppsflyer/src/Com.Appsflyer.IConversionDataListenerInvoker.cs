/*
 * Wraps a Java object implementing the conversion-data listener so managed code can call its two
 * methods, and routes Java calls into managed implementations through the static n_ methods. The
 * constructor validates the handle against the interface class and keeps a global reference to the
 * instance's class, released in Dispose. Managed calls cache a method ID on first use, convert the
 * argument to a Java local reference, call through JNI and then delete that reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='ConversionDataListener']"
	[global::Android.Runtime.Register ("com/appsflyer/ConversionDataListener", DoNotGenerateAcw=true)]
	internal class IConversionDataListenerInvoker : global::Java.Lang.Object, global::Com.Appsflyer.IConversionDataListener {
		/// <summary>
		/// Resolved once at type initialisation; Validate uses it only to test that a handle
		/// implements the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/appsflyer/ConversionDataListener");
		IntPtr class_ref;

		protected override IntPtr ThresholdClass { get { return class_ref; } }
		protected override global::System.Type ThresholdType { get { return typeof (IConversionDataListenerInvoker); } }
		
		/// <summary>
		/// Returns the managed object for the handle; transfer decides whether ownership of the JNI
		/// reference passes to it.
		/// </summary>
		public static new global::Com.Appsflyer.IConversionDataListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IConversionDataListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.ConversionDataListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base call so an incompatible handle is rejected with
		/// InvalidCastException before any wrapper state exists.
		/// </summary>
		public IConversionDataListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local class reference is no longer needed once the global reference exists.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onConversionDataLoaded_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataLoaded_Ljava_util_Map_Handler ()
		{
			if (cb_onConversionDataLoaded_Ljava_util_Map_ == null)
				cb_onConversionDataLoaded_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConversionDataLoaded_Ljava_util_Map_);
			return cb_onConversionDataLoaded_Ljava_util_Map_;
		}

		static void n_OnConversionDataLoaded_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.IConversionDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IConversionDataListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java map is wrapped as a dictionary without taking ownership of its handle,
			// since the reference belongs to the calling frame.
			global::System.Collections.Generic.IDictionary<string, string> p0 = (global::System.Collections.Generic.IDictionary<string, string>)global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionDataLoaded (p0);
		}
#pragma warning restore 0169

		IntPtr id_onConversionDataLoaded_Ljava_util_Map_;
		public unsafe void OnConversionDataLoaded (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			// Looked up on first call with the JNI signature taking a java.util.Map and returning
			// void, then reused.
			if (id_onConversionDataLoaded_Ljava_util_Map_ == IntPtr.Zero)
				id_onConversionDataLoaded_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onConversionDataLoaded", "(Ljava/util/Map;)V");
			// Converts the dictionary into a Java map local reference, which must be deleted after
			// the call.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onConversionDataLoaded_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onConversionFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnConversionFailure_Ljava_lang_String_Handler ()
		{
			if (cb_onConversionFailure_Ljava_lang_String_ == null)
				cb_onConversionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConversionFailure_Ljava_lang_String_);
			return cb_onConversionFailure_Ljava_lang_String_;
		}

		static void n_OnConversionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.IConversionDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IConversionDataListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a .NET string without taking ownership of its
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConversionFailure (p0);
		}
#pragma warning restore 0169

		IntPtr id_onConversionFailure_Ljava_lang_String_;
		public unsafe void OnConversionFailure (string p0)
		{
			if (id_onConversionFailure_Ljava_lang_String_ == IntPtr.Zero)
				id_onConversionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onConversionFailure", "(Ljava/lang/String;)V");
			// Each call creates a new Java string, passed as the single JValue in a stack buffer
			// and deleted once the method returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onConversionFailure_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
