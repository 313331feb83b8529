using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']"
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerLib", DoNotGenerateAcw=true)]
	public class AppsFlyerLib : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/appsflyer/AppsFlyerLib", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AppsFlyerLib); }
		}

		protected AppsFlyerLib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_getInstance;
		public static global::Com.Appsflyer.AppsFlyerLib Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/appsflyer/AppsFlyerLib;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/appsflyer/AppsFlyerLib;");
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_setCustomerUserId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCustomerUserId_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomerUserId_Ljava_lang_String_ == null)
				cb_setCustomerUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomerUserId_Ljava_lang_String_);
			return cb_setCustomerUserId_Ljava_lang_String_;
		}

		static void n_SetCustomerUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomerUserId (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setCustomerUserId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='setCustomerUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCustomerUserId", "(Ljava/lang/String;)V", "GetSetCustomerUserId_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCustomerUserId (string p0)
		{
			if (id_setCustomerUserId_Ljava_lang_String_ == IntPtr.Zero)
				id_setCustomerUserId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomerUserId", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCustomerUserId_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomerUserId", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_startTracking_Landroid_app_Application_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStartTracking_Landroid_app_Application_Ljava_lang_String_Handler ()
		{
			if (cb_startTracking_Landroid_app_Application_Ljava_lang_String_ == null)
				cb_startTracking_Landroid_app_Application_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StartTracking_Landroid_app_Application_Ljava_lang_String_);
			return cb_startTracking_Landroid_app_Application_Ljava_lang_String_;
		}

		static void n_StartTracking_Landroid_app_Application_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Application p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StartTracking (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_startTracking_Landroid_app_Application_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='startTracking' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='java.lang.String']]"
		[Register ("startTracking", "(Landroid/app/Application;Ljava/lang/String;)V", "GetStartTracking_Landroid_app_Application_Ljava_lang_String_Handler")]
		public virtual unsafe void StartTracking (global::Android.App.Application p0, string p1)
		{
			if (id_startTracking_Landroid_app_Application_Ljava_lang_String_ == IntPtr.Zero)
				id_startTracking_Landroid_app_Application_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startTracking", "(Landroid/app/Application;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startTracking_Landroid_app_Application_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTracking", "(Landroid/app/Application;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
