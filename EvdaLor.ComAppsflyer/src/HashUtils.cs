/*
 * Binds the Java class com/appsflyer/HashUtils so C# can create it, call its instance methods
 * getHashCode and getNativeCode, and call its static toMD5 and toSHA1. C# code can also subclass
 * it with overrides that Java can invoke. class_ref finds the Java class once and caches it, and
 * each method caches its method ID in a static field on first use. Managed-to-Java calls turn
 * every string or map argument into a local JNI reference and free it in a finally block.
 * Java-to-managed calls enter through static n_ functions exposed as cached delegates.
 */
using Android.OS;
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace Com.Appsflyer
{

    [global::Android.Runtime.Register("com/appsflyer/HashUtils", DoNotGenerateAcw = true)]
    public class HashUtils : Java.Lang.Object
    {

        /// <summary>
        /// Method IDs are cached in static fields on first use and shared by all instances, since
        /// an ID depends only on the class.
        /// </summary>
        static IntPtr id_ctor;
        static IntPtr id_getHashCode_Ljava_util_Map_;

 
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public HashUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {

            // A non-zero Handle means a Java object already backs this instance, so no second one
            // is created.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // For a managed subclass, the Java object is created from the Java type registered for
            // that subclass, so Java-side calls on it reach the managed overrides.
            if (GetType() != typeof(HashUtils))
            {
                SetHandle(
                        global::Android.Runtime.JNIEnv.StartCreateInstance(GetType(), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                global::Android.Runtime.JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            // For HashUtils itself, the cached constructor ID creates a plain Java HashUtils. The
            // new local reference is handed to SetHandle, which takes ownership of it.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(
                    global::Android.Runtime.JNIEnv.StartCreateInstance(class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);


          
        }

        /// <summary>
        /// Delegate for Java calls to getHashCode, built once and held in a static field so it
        /// stays reachable.
        /// </summary>
        static Delegate cb_getHashCode_Ljava_util_Map_;
#pragma warning disable 0169
        static Delegate GetGetHashCode_Ljava_util_Map_Handler()
        {
            if (cb_getHashCode_Ljava_util_Map_ == null)
                cb_getHashCode_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetHashCode_Ljava_util_Map_);
            return cb_getHashCode_Ljava_util_Map_;
        }

        /// <summary>
        /// Java-to-C# path for a subclass override. The borrowed handles are wrapped, the managed
        /// GetHashCode runs, and its string is returned to Java as a new local reference.
        /// </summary>
        private static IntPtr n_GetHashCode_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Com.Appsflyer.HashUtils>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaDictionary<string, string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.GetHashCode(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Register names the handler method by string, and the runtime uses it to route Java calls
        /// to a managed override, so renaming GetGetHashCode_Ljava_util_Map_Handler breaks that
        /// routing. This method overloads, not replaces, the parameterless GetHashCode used by
        /// hash-based collections.
        /// </summary>
        [global::Android.Runtime.Register("getHashCode", "(Ljava/util/Map;)Ljava/lang/String;", "GetGetHashCode_Ljava_util_Map_Handler")]
        public virtual unsafe string GetHashCode(global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            if (id_getHashCode_Ljava_util_Map_ == IntPtr.Zero)
                id_getHashCode_Ljava_util_Map_ = JNIEnv.GetMethodID(class_ref, "getHashCode", "(Ljava/util/Map;)Ljava/lang/String;");
            IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                string __ret;
                // An object that is exactly HashUtils dispatches virtually. A subclass calls the
                // Java implementation non-virtually, so a managed override that calls base reaches
                // Java instead of being called back again. The non-virtual path looks up its
                // method ID on every call.
                if (GetType() == ThresholdType)
                    __ret = JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getHashCode_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHashCode", "(Ljava/util/Map;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
            finally
            {
                // Freed in finally so the map's local reference is released even if the Java call
                // throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_GetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
            return cb_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Each of the three Java strings is copied to a managed string before the managed override
        /// runs.
        /// </summary>
        private static IntPtr n_GetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            var __this = Java.Lang.Object.GetObject<Com.Appsflyer.HashUtils>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            var p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.GetNativeCode(p0, p1, p2));
        }
#pragma warning restore 0169

        static IntPtr id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        [global::Android.Runtime.Register("getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe string GetNativeCode(string p0, string p1, string p2)
        {
            if (id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
            // Three local references are created before the try, and all three are deleted in the
            // finally, in the order they were made.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JValue* __args = stackalloc JValue[3];
                __args[0] = new JValue(native_p0);
                __args[1] = new JValue(native_p1);
                __args[2] = new JValue(native_p2);
                string __ret;
                // Same dispatch rule as GetHashCode: virtual for HashUtils, non-virtual to the
                // Java method for subclasses.
                if (GetType() == ThresholdType)
                    __ret = JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getNativeCode_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    __ret = JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getNativeCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        static IntPtr id_toMD5_Ljava_lang_String_;
        /// <summary>
        /// Static methods have no override path, hence the empty connector and no handler.
        /// </summary>
        [global::Android.Runtime.Register("toMD5", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public unsafe static string ToMD5(string p0)
        {
            // Static methods need GetStaticMethodID, matching the CallStaticObjectMethod used
            // below.
            if (id_toMD5_Ljava_lang_String_ == IntPtr.Zero)
                id_toMD5_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "toMD5", "(Ljava/lang/String;)Ljava/lang/String;");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                // TransferLocalRef hands the returned local reference to GetString, which copies
                // the string and frees the reference.
                string __ret = JNIEnv.GetString(JNIEnv.CallStaticObjectMethod(class_ref, id_toMD5_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static IntPtr id_toSHA1_Ljava_lang_String_;
        /// <summary>
        /// Same call shape as ToMD5, differing only in the Java method name.
        /// </summary>
        [global::Android.Runtime.Register("toSHA1", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public unsafe static string ToSHA1(string p0)
        {
            if (id_toSHA1_Ljava_lang_String_ == IntPtr.Zero)
                id_toSHA1_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "toSHA1", "(Ljava/lang/String;)Ljava/lang/String;");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_p0);
                string __ret = JNIEnv.GetString(JNIEnv.CallStaticObjectMethod(class_ref, id_toSHA1_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Holds the Java class reference once looked up. FindClass with this ref field returns the
        /// cached value on later calls instead of searching again.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/appsflyer/HashUtils", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(HashUtils); }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer states whether this
        /// wrapper takes over the given reference.
        /// </summary>
        protected HashUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }
    }
}
