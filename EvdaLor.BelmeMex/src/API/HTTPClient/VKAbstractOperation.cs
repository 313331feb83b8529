/*
 * Lets managed code hold the SDK's abstract Java operation class and its nested completion
 * listener as peers. Each type looks up its Java class reference once, caches it, and reports it
 * to the runtime together with its own managed type as the dispatch threshold. The listener has no
 * managed-to-Java calls. Java calls onComplete or onError, and the runtime reaches the static n_
 * method through a delegate built on first use. That method wraps the raw handles and passes them
 * to the abstract managed override.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.HTTPClient
{
    /// <summary>
    /// Managed peer of the Java base of the SDK's HTTP operations.
    /// </summary>
    [Register("com/vk/sdk/api/httpClient/VKAbstractOperation", DoNotGenerateAcw = true)]
    public abstract class VKAbstractOperation : Java.Lang.Object
    {
        /// <summary>
        /// Starts as zero; the first read of class_ref fills it through FindClass, and later reads
        /// reuse it.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKAbstractOperation", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reported to the runtime as the Java class this binding stands for; paired with
        /// ThresholdType below.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (VKAbstractOperation); }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether the wrapper takes over
        /// the JNI reference it is handed.
        /// </summary>
        protected VKAbstractOperation(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Abstract base of the operations' completion listeners; Java erases the operation and
        /// response types, so both arrive as Java.Lang.Object.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKAbstractOperation$VKAbstractCompleteListener", DoNotGenerateAcw = true)]
        public abstract class VKAbstractCompleteListener : Java.Lang.Object
        {
            /// <summary>
            /// Separate cache from the outer class's java_class_handle, because this nested type
            /// names a different Java class.
            /// </summary>
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKAbstractOperation$VKAbstractCompleteListener", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (VKAbstractCompleteListener); }
            }

            protected VKAbstractCompleteListener(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Kept in a static field so the marshalling delegate is created once and stays
            /// reachable while Java may call through it.
            /// </summary>
            static Delegate cb_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_;
            /// <summary>
            /// Named in the Register attribute on OnComplete; the runtime calls it by that name
            /// when it binds Java's onComplete to n_OnComplete.
            /// </summary>
            static Delegate GetOnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_Handler()
            {
                if (cb_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ == null)
                    cb_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_OnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_);
                return cb_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_;
            }

            /// <summary>
            /// Entry point for Java's onComplete. The three handles belong to the Java caller, so
            /// every wrapper is made with DoNotTransfer and none of them releases its reference.
            /// </summary>
            static void n_OnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_operationType, IntPtr native_responseType)
            {
                var __this = Java.Lang.Object.GetObject<VKAbstractCompleteListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Java's erased parameter types arrive as plain Java.Lang.Object; a zero handle
                // becomes a null argument.
                var operationType = Java.Lang.Object.GetObject<Java.Lang.Object>(native_operationType, JniHandleOwnership.DoNotTransfer);
                var responseType = Java.Lang.Object.GetObject<Java.Lang.Object>(native_responseType, JniHandleOwnership.DoNotTransfer);
                __this.OnComplete(operationType, responseType);
            }

            [Register("onComplete", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Ljava/lang/Object;)V", "GetOnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_Handler")]
            public abstract void OnComplete(Java.Lang.Object operationType, Java.Lang.Object responseType);

            static Delegate cb_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_;
            static Delegate GetOnError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_Handler()
            {
                if (cb_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_ == null)
                    cb_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_OnError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_);
                return cb_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_;
            }

            /// <summary>
            /// Follows the same steps as the completion path, but the second handle is wrapped as
            /// VKError instead of a plain object.
            /// </summary>
            static void n_OnError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_(IntPtr jnienv, IntPtr native__this, IntPtr native_operationType, IntPtr native_vKError)
            {
                var __this = Java.Lang.Object.GetObject<VKAbstractCompleteListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var operationType = Java.Lang.Object.GetObject<Java.Lang.Object>(native_operationType, JniHandleOwnership.DoNotTransfer);
                var vKError = Java.Lang.Object.GetObject<VKError>(native_vKError, JniHandleOwnership.DoNotTransfer);
                __this.OnError(operationType, vKError);
            }

            [Register("onError", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Lcom/vk/sdk/api/VKError;)V", "GetOnError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_Handler")]
            public abstract void OnError(Java.Lang.Object operationType, VKError vKError);
        }
    }
}
