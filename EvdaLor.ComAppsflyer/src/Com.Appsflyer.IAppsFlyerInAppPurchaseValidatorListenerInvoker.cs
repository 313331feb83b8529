/*
 * Lets .NET code call a Java object that implements the purchase validator listener interface, and
 * lets Java calls on it reach the managed object. Construction checks the handle's class, then
 * keeps a global reference to that class for method lookups. Outgoing calls resolve and cache a
 * method ID, marshal arguments to JNI values and free temporary references afterwards. The static
 * n_ methods run in the other direction, finding the managed object for a native handle and
 * forwarding to its interface method.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerInAppPurchaseValidatorListener']"
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener", DoNotGenerateAcw=true)]
	internal class IAppsFlyerInAppPurchaseValidatorListenerInvoker : global::Java.Lang.Object, global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener {
		/// <summary>
		/// Looked up once when the type is initialised and used only by Validate to test handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/appsflyer/AppsFlyerInAppPurchaseValidatorListener");
		IntPtr class_ref;

		protected override IntPtr ThresholdClass { get { return class_ref; } }
		protected override global::System.Type ThresholdType { get { return typeof (IAppsFlyerInAppPurchaseValidatorListenerInvoker); } }
		
		public static new global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so a handle whose object does not
		/// implement the interface throws InvalidCastException naming both classes instead of
		/// producing a wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AppsFlyerInAppPurchaseValidatorListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted and zeroed so a repeated Dispose does not
			// delete it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAppsFlyerInAppPurchaseValidatorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class of the wrapped instance is pinned with a global reference because the
			// local one is only valid during this call; the local is then released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onValidateInApp;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate on first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetOnValidateInAppHandler ()
		{
			if (cb_onValidateInApp == null)
				cb_onValidateInApp = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnValidateInApp);
			return cb_onValidateInApp;
		}

		static void n_OnValidateInApp (IntPtr jnienv, IntPtr native__this)
		{
			// The native handle is looked up without taking ownership, because the reference
			// belongs to the calling Java frame.
			global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnValidateInApp ();
		}
#pragma warning restore 0169

		IntPtr id_onValidateInApp;
		public void OnValidateInApp ()
		{
			// Method IDs are resolved lazily per instance against its own class reference and
			// reused by later calls.
			if (id_onValidateInApp == IntPtr.Zero)
				id_onValidateInApp = JNIEnv.GetMethodID (class_ref, "onValidateInApp", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onValidateInApp);
		}

		static Delegate cb_onValidateInAppFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnValidateInAppFailure_Ljava_lang_String_Handler ()
		{
			if (cb_onValidateInAppFailure_Ljava_lang_String_ == null)
				cb_onValidateInAppFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnValidateInAppFailure_Ljava_lang_String_);
			return cb_onValidateInAppFailure_Ljava_lang_String_;
		}

		static void n_OnValidateInAppFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnValidateInAppFailure (p0);
		}
#pragma warning restore 0169

		IntPtr id_onValidateInAppFailure_Ljava_lang_String_;
		public unsafe void OnValidateInAppFailure (string p0)
		{
			if (id_onValidateInAppFailure_Ljava_lang_String_ == IntPtr.Zero)
				id_onValidateInAppFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onValidateInAppFailure", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_onValidateInAppFailure_Ljava_lang_String_, __args);
			// Frees the local Java string made for the argument so repeated calls do not fill the
			// local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
