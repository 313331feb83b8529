/*
 * Gives managed code access to a Java library's singleton. Through it, code can fetch the
 * instance, set a customer user id, start tracking, read a UID string, register a conversion
 * listener and send named events with a property map. Each instance method follows the same steps:
 * it resolves and caches a JNI method ID, puts the arguments into a stack-allocated JValue array,
 * calls the Java method and releases any local references it created. A matching static n_ method
 * and cached delegate let Java calls on a managed subclass come back into the virtual managed
 * methods, with Java arguments converted to managed ones.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']"
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerLib", DoNotGenerateAcw=true)]
	public class AppsFlyerLib : global::Java.Lang.Object {
		/// <summary>
		/// Filled by FindClass on the first class_ref access and reused after that; every method
		/// lookup in the class goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/appsflyer/AppsFlyerLib", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType to choose virtual or non-virtual dispatch in the instance
		/// methods below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AppsFlyerLib); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java object that already exists, such as the one returned by
		/// Instance.
		/// </summary>
		protected AppsFlyerLib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_getInstance;
		/// <summary>
		/// Each read calls Java's static getInstance and wraps the returned reference, which the
		/// wrapper takes over through TransferLocalRef. No dispatch check is needed, because static
		/// methods are never virtual.
		/// </summary>
		public static global::Com.Appsflyer.AppsFlyerLib Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/appsflyer/AppsFlyerLib;", "GetGetInstanceHandler")]
			get {
				// GetStaticMethodID is used here because getInstance is a static Java method; an
				// instance method ID would not match it.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/appsflyer/AppsFlyerLib;");
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_setCustomerUserId_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that the runtime registers with Java for overrides of
		/// SetCustomerUserId; it is created only on the first request.
		/// </summary>
		static Delegate GetSetCustomerUserId_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomerUserId_Ljava_lang_String_ == null)
				cb_setCustomerUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomerUserId_Ljava_lang_String_);
			return cb_setCustomerUserId_Ljava_lang_String_;
		}

		/// <summary>
		/// Entered from Java. It converts the Java string to a .NET string without taking ownership
		/// of Java's reference, then calls the managed method, which may be a subclass override.
		/// </summary>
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
			// NewString creates a local reference that must be released. The finally block deletes
			// it whether or not the Java call throws, so repeated calls do not fill the JNI local
			// reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A subclass may override SetCustomerUserId, and calling the Java method virtually
				// on it would come back into that override. For subclasses, the base Java method
				// is therefore called non-virtually, and that branch looks up its method ID each
				// time rather than caching it.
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
			// Java owns the Application and string references it passes in, so neither conversion
			// takes them over.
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
			// Only the string needs a new local reference. The Application already has a Java
			// handle and is passed as it is.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments must sit in the array in the order of the JNI signature: the
				// Application at index 0, then the string at index 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// Same dispatch rule as SetCustomerUserId: a subclass gets the Java base
				// implementation non-virtually, which avoids re-entering its own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startTracking_Landroid_app_Application_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTracking", "(Landroid/app/Application;Ljava/lang/String;)V"), __args);
			} finally {
				// Only native_p1 is released here, because it is the only reference this method
				// created.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate cb_getAppsFlyerUID_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetGetAppsFlyerUID_Landroid_content_Context_Handler ()
		{
			// Builds the delegate for Java-to-managed calls of GetAppsFlyerUID once, then returns
			// the cached instance.
			if (cb_getAppsFlyerUID_Landroid_content_Context_ == null)
				cb_getAppsFlyerUID_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAppsFlyerUID_Landroid_content_Context_);
			return cb_getAppsFlyerUID_Landroid_content_Context_;
		}

		static IntPtr n_GetAppsFlyerUID_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a new local reference created by
			// NewString.
			IntPtr __ret = JNIEnv.NewString (__this.GetAppsFlyerUID (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getAppsFlyerUID_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='getAppsFlyerUID' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getAppsFlyerUID", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetAppsFlyerUID_Landroid_content_Context_Handler")]
		public virtual unsafe string GetAppsFlyerUID (global::Android.Content.Context p0)
		{
			if (id_getAppsFlyerUID_Landroid_content_Context_ == IntPtr.Zero)
				id_getAppsFlyerUID_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getAppsFlyerUID", "(Landroid/content/Context;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned Java string is converted to a .NET string, and its local reference is
			// released through TransferLocalRef.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppsFlyerUID_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAppsFlyerUID", "(Landroid/content/Context;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_;
#pragma warning disable 0169
		static Delegate GetRegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_Handler ()
		{
			if (cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ == null)
				cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_);
			return cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_;
		}

		static void n_RegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The listener reference from Java is wrapped as the managed interface without taking
			// ownership.
			global::Com.Appsflyer.IAppsFlyerConversionListener p1 = (global::Com.Appsflyer.IAppsFlyerConversionListener)global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RegisterConversionListener (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='registerConversionListener' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.appsflyer.AppsFlyerConversionListener']]"
		[Register ("registerConversionListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V", "GetRegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_Handler")]
		public virtual unsafe void RegisterConversionListener (global::Android.Content.Context p0, global::Com.Appsflyer.IAppsFlyerConversionListener p1)
		{
			if (id_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ == IntPtr.Zero)
				id_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ = JNIEnv.GetMethodID (class_ref, "registerConversionListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V");
			// Both arguments already have Java handles, so this method allocates no new references
			// and needs no finally block.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Subclasses reach the Java base method non-virtually here too, and that branch looks
			// up its method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerConversionListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V"), __args);
		}

		static Delegate cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_);
			return cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_;
		}

		static void n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java map is wrapped as a managed dictionary for the override; DoNotTransfer
			// leaves the reference with Java.
			var p2 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.TrackEvent (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='trackEvent' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("trackEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V", "GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe void TrackEvent (global::Android.Content.Context p0, string p1, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p2)
		{
			if (id_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "trackEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The dictionary becomes a Java Map local reference. Together with the string, it is
			// released in the finally block below.
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p2);
			try {
				// The order follows the signature (Context, String, Map). For example, __args[2]
				// holds the map reference created just above.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// The same rule as the other instance methods applies: a virtual call only when
				// this object is exactly AppsFlyerLib.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V"), __args);
			} finally {
				// Both local references are released even if the Java call throws, so a failing
				// event does not leave them behind.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}
	}
}
