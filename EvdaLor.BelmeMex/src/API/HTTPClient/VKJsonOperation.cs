/*
 * Lets C# code create a Java operation from an HTTP request object and read its result as an
 * org.json JSONObject through JNI. The constructor creates the Java peer. ResponseJson calls the
 * Java getter. n_GetResponseJson, handed out by GetGetResponseJsonHandler, lets Java reach a C#
 * override of that getter. The constructor ID, the getter ID and the Java class reference are each
 * cached in static fields on first use. VKJSONOperationCompleteListener is the abstract base for
 * managed completion listeners, and its invoker forwards OnComplete and OnError to a listener
 * object that exists only in Java.
 */
using System;
using Android.Runtime;
using Org.Json;
using BelmeMex.API.HTTPClient;

namespace BelmeMex.API.HTTPClient
{
    [Register("com/vk/sdk/api/httpClient/VKJsonOperation", DoNotGenerateAcw = true)]
    public class VKJsonOperation : VKHttpOperation
    {
        static IntPtr id_ctor_Lcom_vk_sdk_api_httpClient_VKHttpClient_VKHTTPRequest_;
        [Register(".ctor", "(Lcom/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest;)V", "")]
        public unsafe VKJsonOperation(global::BelmeMex.API.HTTPClient.VKHttpClient.VKHTTPRequest uriRequest) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java peer already set Handle before this body ran, no second Java instance is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            // uriRequest is wrapped directly, unlike the URL string in VKImageOperation, so there
            // is no local reference to free and no try/finally.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(uriRequest);
            // A C# subclass is created as its own Java type, so Java calls to overridden members
            // come back into C#.
            if (GetType() != typeof(VKJsonOperation))
            {
                SetHandle(
                    JNIEnv.StartCreateInstance(GetType(), "(Lcom/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Lcom/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest;)V", __args);
                return;
            }

            // Exact-type path; the constructor ID is looked up once and reused afterwards.
            if (id_ctor_Lcom_vk_sdk_api_httpClient_VKHttpClient_VKHTTPRequest_ == IntPtr.Zero)
                id_ctor_Lcom_vk_sdk_api_httpClient_VKHttpClient_VKHTTPRequest_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest;)V");
            SetHandle(
                JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_vk_sdk_api_httpClient_VKHttpClient_VKHTTPRequest_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_vk_sdk_api_httpClient_VKHttpClient_VKHTTPRequest_, __args);
        }

        /// <summary>
        /// Holds the native callback delegate once it is created, so every request returns the same
        /// delegate.
        /// </summary>
        static Delegate cb_getResponseJson;
        /// <summary>
        /// Named in the Register attribute on the ResponseJson getter; it supplies the callback
        /// that Java uses to call getResponseJson on a C# subclass.
        /// </summary>
        static Delegate GetGetResponseJsonHandler()
        {
            if (cb_getResponseJson == null)
                cb_getResponseJson = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetResponseJson);
            return cb_getResponseJson;
        }

        /// <summary>
        /// Wraps the Java object without taking ownership, reads the property virtually so an
        /// override runs, and returns a new local reference to the JSON object to the Java caller.
        /// </summary>
        static IntPtr n_GetResponseJson(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.HTTPClient.VKJsonOperation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.ResponseJson);
        }

        static IntPtr id_getResponseJson;
        public virtual global::Org.Json.JSONObject ResponseJson
        {
            [Register("getResponseJson", "()Lorg/json/JSONObject;", "GetGetResponseJsonHandler")]
            get {
                // The getter ID is cached for the virtual path only; the nonvirtual branch looks
                // up its ID on every read.
                if (id_getResponseJson == IntPtr.Zero)
                    id_getResponseJson = JNIEnv.GetMethodID(class_ref, "getResponseJson", "()Lorg/json/JSONObject;");
                // TransferLocalRef lets the returned wrapper take ownership of the local reference
                // that the call produces, so that reference is not left behind. A subclass goes
                // through the nonvirtual call so it does not recurse into its own override.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject>(JNIEnv.CallObjectMethod(Handle, id_getResponseJson), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getResponseJson", "()Lorg/json/JSONObject;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Abstract base that C# listeners derive from to receive completion and error callbacks
        /// for a JSON operation; it maps to a nested Java listener class.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKJsonOperation$VKJSONOperationCompleteListener", DoNotGenerateAcw = true)]
        public abstract class VKJSONOperationCompleteListener : VKAbstractOperation.VKAbstractCompleteListener
        {
            static IntPtr id_ctor;
            [Register(".ctor", "()V", "")]
            public VKJSONOperationCompleteListener() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // A subclass gets an instance of its own Java type; the exact type falls through
                // to the cached constructor ID below.
                if (GetType() != typeof(VKJSONOperationCompleteListener))
                {
                    SetHandle(
                        JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, "()V");
                    return;
                }

                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                SetHandle(
                    JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
            }

            /// <summary>
            /// Cache for the listener's own Java class, kept apart from the outer operation's
            /// cache.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKJsonOperation$VKJSONOperationCompleteListener", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (VKJSONOperationCompleteListener); }
            }

            protected VKJSONOperationCompleteListener(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <summary>
        /// Concrete wrapper for a Java listener object that has no C# implementation; its overrides
        /// forward each callback to Java.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKJsonOperation$VKJSONOperationCompleteListener", DoNotGenerateAcw = true)]
        internal class VKJSONOperationCompleteListenerInvoker : VKJSONOperationCompleteListener {

            public VKJSONOperationCompleteListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
            {
            }

            protected override Type ThresholdType {
                get { return typeof (VKJSONOperationCompleteListenerInvoker); }
            }

            static IntPtr id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_;
            [Register("onComplete", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Ljava/lang/Object;)V", "GetOnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_Handler")]
            public override unsafe void OnComplete(Java.Lang.Object operationType, Java.Lang.Object responseType)
            {
                // Resolved on the abstract listener's class, which maps to the same Java type as
                // the invoker.
                if (id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ == IntPtr.Zero)
                    id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ = JNIEnv.GetMethodID(VKJSONOperationCompleteListener.class_ref, "onComplete", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Ljava/lang/Object;)V");
                // Both arguments become local references that the finally block releases whether
                // or not the Java call throws.
                IntPtr native_operationType = JNIEnv.ToLocalJniHandle(operationType);
                IntPtr native_responseType = JNIEnv.ToLocalJniHandle(responseType);
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(native_operationType);
                    __args[1] = new JValue(native_responseType);
                    JNIEnv.CallVoidMethod(Handle, id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_operationType);
                    JNIEnv.DeleteLocalRef(native_responseType);
                }
            }

            static IntPtr id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_;
            [Register("onError", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Lcom/vk/sdk/api/VKError;)V", "GetOnError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_Handler")]
            public override unsafe void OnError(Java.Lang.Object operationType, VKError vKError)
            {
                if (id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
                    id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID(VKJSONOperationCompleteListener.class_ref, "onError", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Lcom/vk/sdk/api/VKError;)V");
                IntPtr native_operationType = JNIEnv.ToLocalJniHandle(operationType);
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(native_operationType);
                    // The error object is passed without a local reference, so only the
                    // operation's reference is cleaned up.
                    __args[1] = new JValue(vKError);
                    JNIEnv.CallVoidMethod(Handle, id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_operationType);
                }
            }
        }

        /// <summary>
        /// Filled by FindClass on the first read of class_ref and reused after that.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKJsonOperation", ref java_class_handle);
            }
        }

        /// <summary>
        /// Compared against GetType() through ThresholdType in ResponseJson to decide between
        /// virtual and nonvirtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (VKJsonOperation); }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this wrapper owns it.
        /// </summary>
        protected VKJsonOperation(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
