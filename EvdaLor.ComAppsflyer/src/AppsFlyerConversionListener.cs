/*
 * Connects C# and Java for the conversion-listener interface in both directions. From C# to Java,
 * the invoker validates a JNI handle and keeps a global reference to the object's class. It looks
 * up each Java method ID on first use and passes each map or string as a temporary local
 * reference. From Java to C#, static n_ functions, exposed through cached delegates, wrap the raw
 * JNI pointers as a managed listener and managed arguments, then call it. Four EventArgs types
 * each carry one callback argument.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Appsflyer {

    /// <summary>
    /// Register binds this invoker to the Java interface name with no generated Java wrapper. The
    /// invoker wraps a Java object that implements that interface.
    /// </summary>
    [global::Android.Runtime.Register ("com/appsflyer/AppsFlyerConversionListener", DoNotGenerateAcw=true)]
    internal class IAppsFlyerConversionListenerInvoker : global::Java.Lang.Object, IAppsFlyerConversionListener {

        /// <summary>
        /// Resolved once, when the type is initialised, and used only by Validate to test handles
        /// against the interface.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/appsflyer/AppsFlyerConversionListener");

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IAppsFlyerConversionListenerInvoker); }
        }

        /// <summary>
        /// Global reference to the wrapped object's runtime class, created in the constructor and
        /// released in Dispose. Every method-ID lookup uses it, so it must be non-zero whenever an
        /// On method is called.
        /// </summary>
        IntPtr class_ref;

        public static IAppsFlyerConversionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (handle, transfer);
        }

        /// <summary>
        /// Called inside the base-constructor argument, so it runs before the handle is stored. A
        /// handle whose object does not implement the interface throws InvalidCastException naming
        /// its real class, and no wrapper is built.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AppsFlyerConversionListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Zeroing after the delete lets a second Dispose skip it instead of freeing the same
            // global reference twice. The base is disposed only after class_ref is released.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IAppsFlyerConversionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass gives a local reference valid only in the current JNI frame. It is
            // promoted to a global one that lasts as long as the wrapper, then the local one is
            // freed.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Created on first request and reused. The static field also keeps the delegate reachable,
        /// so the garbage collector cannot free it while Java may still call through it.
        /// </summary>
        static Delegate cb_onAppOpenAttribution_Ljava_util_Map_;
#pragma warning disable 0169
        static Delegate GetOnAppOpenAttribution_Ljava_util_Map_Handler ()
        {
            if (cb_onAppOpenAttribution_Ljava_util_Map_ == null)
                cb_onAppOpenAttribution_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAppOpenAttribution_Ljava_util_Map_);
            return cb_onAppOpenAttribution_Ljava_util_Map_;
        }

        /// <summary>
        /// Java-to-C# entry point. Both handles are borrowed, not owned, so neither is freed here.
        /// The Java Map is wrapped as a JavaDictionary and passed to the managed listener found for
        /// native__this.
        /// </summary>
        static void n_OnAppOpenAttribution_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnAppOpenAttribution (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID is looked up on class_ref on the first call and reused. The signature string
        /// must match the Java declaration exactly: one Map argument and a void return.
        /// </summary>
        IntPtr id_onAppOpenAttribution_Ljava_util_Map_;
        public unsafe void OnAppOpenAttribution (IDictionary<string, string> p0)
        {
            if (id_onAppOpenAttribution_Ljava_util_Map_ == IntPtr.Zero)
                id_onAppOpenAttribution_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAppOpenAttribution", "(Ljava/util/Map;)V");
            // The dictionary becomes a new local JNI reference that the Java method reads during
            // the call, so it is deleted only after CallVoidMethod returns.
            IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onAppOpenAttribution_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate cb_onAttributionFailure_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnAttributionFailure_Ljava_lang_String_Handler ()
        {
            if (cb_onAttributionFailure_Ljava_lang_String_ == null)
                cb_onAttributionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAttributionFailure_Ljava_lang_String_);
            return cb_onAttributionFailure_Ljava_lang_String_;
        }

        static void n_OnAttributionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java string is copied into a managed string; its reference stays with the
            // caller.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnAttributionFailure (p0);
        }
#pragma warning restore 0169

        IntPtr id_onAttributionFailure_Ljava_lang_String_;
        public unsafe void OnAttributionFailure (string p0)
        {
            if (id_onAttributionFailure_Ljava_lang_String_ == IntPtr.Zero)
                id_onAttributionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAttributionFailure", "(Ljava/lang/String;)V");
            // For a message such as timeout, NewString makes a Java string local reference. The
            // call passes it as the only argument, and the reference is deleted afterwards.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onAttributionFailure_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate cb_onInstallConversionDataLoaded_Ljava_util_Map_;
#pragma warning disable 0169
        static Delegate GetOnInstallConversionDataLoaded_Ljava_util_Map_Handler ()
        {
            if (cb_onInstallConversionDataLoaded_Ljava_util_Map_ == null)
                cb_onInstallConversionDataLoaded_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInstallConversionDataLoaded_Ljava_util_Map_);
            return cb_onInstallConversionDataLoaded_Ljava_util_Map_;
        }

        /// <summary>
        /// Same borrowed-handle conversion as the app-open callback, dispatching the install
        /// conversion map instead.
        /// </summary>
        static void n_OnInstallConversionDataLoaded_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInstallConversionDataLoaded (p0);
        }
#pragma warning restore 0169

        IntPtr id_onInstallConversionDataLoaded_Ljava_util_Map_;
        public unsafe void OnInstallConversionDataLoaded (IDictionary<string, string> p0)
        {
            if (id_onInstallConversionDataLoaded_Ljava_util_Map_ == IntPtr.Zero)
                id_onInstallConversionDataLoaded_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onInstallConversionDataLoaded", "(Ljava/util/Map;)V");
            IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onInstallConversionDataLoaded_Ljava_util_Map_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        static Delegate cb_onInstallConversionFailure_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnInstallConversionFailure_Ljava_lang_String_Handler ()
        {
            if (cb_onInstallConversionFailure_Ljava_lang_String_ == null)
                cb_onInstallConversionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInstallConversionFailure_Ljava_lang_String_);
            return cb_onInstallConversionFailure_Ljava_lang_String_;
        }

        static void n_OnInstallConversionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInstallConversionFailure (p0);
        }
#pragma warning restore 0169

        IntPtr id_onInstallConversionFailure_Ljava_lang_String_;
        public unsafe void OnInstallConversionFailure (string p0)
        {
            if (id_onInstallConversionFailure_Ljava_lang_String_ == IntPtr.Zero)
                id_onInstallConversionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInstallConversionFailure", "(Ljava/lang/String;)V");
            // NewString creates the argument's local reference, which is deleted once the Java
            // call has returned.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (Handle, id_onInstallConversionFailure_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }
    }

    /// <summary>
    /// Holds the map from an app-open attribution callback. P0 returns the very dictionary
    /// reference given to the constructor, so changes made through it are seen by every holder.
    /// </summary>
    public class AppOpenAttributionEventArgs : System.EventArgs {
        public AppOpenAttributionEventArgs (IDictionary<string, string> p0)
        {
            this.p0 = p0;
        }

        IDictionary<string, string> p0;
        public IDictionary<string, string> P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Holds the string from an attribution-failure callback. P0 is read-only and returns whatever
    /// was passed in, null included.
    /// </summary>
    public class AttributionFailureEventArgs : System.EventArgs {
        public AttributionFailureEventArgs (string p0)
        {
            this.p0 = p0;
        }

        string p0;
        public string P0 {
            get { return p0; }
        }
    }

    public class InstallConversionDataLoadedEventArgs : System.EventArgs {
        public InstallConversionDataLoadedEventArgs (IDictionary<string, string> p0)
        {
            this.p0 = p0;
        }

        IDictionary<string, string> p0;
        public IDictionary<string, string> P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Holds the string from an install-conversion failure, read-only through P0.
    /// </summary>
    public class InstallConversionFailureEventArgs : System.EventArgs {
        public InstallConversionFailureEventArgs (string p0)
        {
            this.p0 = p0;
        }

        string p0;
        public string P0 {
            get { return p0; }
        }
    }
}
