/*
 * Lets C# code create and control a Java image operation through JNI: build it from a URL string,
 * attach a completion listener, and read or write its float field imageDensity. Each member
 * resolves the Java class through class_ref and caches its method or field ID in a static field on
 * first use, so later calls skip the lookup. Calls cross in both directions.
 * n_SetImageOperationListener is the entry Java uses to reach a C# override.
 * VKImageOperationListenerInvoker forwards OnComplete and OnError from C# to a listener object
 * that exists only in Java. Every member except the constructors works on Handle, so the Java peer
 * must already exist.
 */
using System;
using Android.Runtime;
using Org.Json;
using BelmeMex.API.HTTPClient;

namespace BelmeMex.API.HTTPClient
{
    [Register("com/vk/sdk/api/httpClient/VKImageOperation", DoNotGenerateAcw = true)]
    public class VKImageOperation : VKHttpOperation
    {
        /// <summary>
        /// Holds the Java class reference that FindClass fills in; class_ref passes it by ref, so
        /// the lookup by name runs only while it is still zero.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Declared new so that lookups in this type use its own Java class name rather than the
        /// base type's.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKImageOperation", ref java_class_handle);
            }
        }

        /// <summary>
        /// SetImageOperationListener uses this together with ThresholdType to choose between a
        /// virtual and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (VKImageOperation); }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether this wrapper takes
        /// ownership of the reference it is given.
        /// </summary>
        protected VKImageOperation(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public VKImageOperation(string imageUrl) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when a Java peer exists before this constructor body runs;
            // creating a second Java instance here would orphan it.
            if (Handle != IntPtr.Zero)
                return;

            // Local reference to the Java copy of the URL; the finally block frees it on every
            // path, including both returns and any exception.
            IntPtr native_imageUrl = JNIEnv.NewString(imageUrl);

            try
            {
                JValue[] __args = new JValue[1];
                __args[0] = new JValue(native_imageUrl);
                // A C# subclass needs an instance of its own Java type, found from GetType(), so
                // that Java calls to overridden methods come back into C#.
                if (GetType() != typeof(VKImageOperation))
                {
                    SetHandle(
                        JNIEnv.StartCreateInstance(GetType(), "(Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, "(Ljava/lang/String;)V", __args);
                    return;
                }

                // Only the exact type reaches this point, so the cached constructor ID of this
                // Java class is safe to reuse.
                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle(
                    JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_imageUrl);
            }
        }

        /// <summary>
        /// Cached once per process so the same native callback delegate is handed out on every
        /// request.
        /// </summary>
        static Delegate cb_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_;
        /// <summary>
        /// Named in the Register attribute below; it supplies the callback that Java invokes when
        /// setImageOperationListener is called on an object whose class is a C# subclass.
        /// </summary>
        static Delegate GetSetImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_Handler()
        {
            if (cb_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_ == null)
                cb_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_);
            return cb_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_;
        }

        /// <summary>
        /// Turns the raw JNI handles into managed wrappers without taking ownership, then makes a
        /// virtual call so that a C# override runs.
        /// </summary>
        static void n_SetImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_(IntPtr jnienv, IntPtr native__this, IntPtr native__listener)
        {
            var __this = Java.Lang.Object.GetObject<VKImageOperation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var __listener = Java.Lang.Object.GetObject<VKImageOperation.VKImageOperationListener>(native__listener, JniHandleOwnership.DoNotTransfer);
            __this.SetImageOperationListener(__listener);
        }

        static IntPtr id_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_;
        [Register("setImageOperationListener", "(Lcom/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener;)V", "GetSetImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_Handler")]
        public virtual unsafe void SetImageOperationListener(global::BelmeMex.API.HTTPClient.VKImageOperation.VKImageOperationListener listener)
        {
            if (id_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_ == IntPtr.Zero)
                id_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_ = JNIEnv.GetMethodID(class_ref, "setImageOperationListener", "(Lcom/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener;)V");
            // The listener wrapper is passed straight into the JValue, so no local reference is
            // created here and none has to be deleted.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(listener);
            // The exact type uses a normal virtual call. For a subclass, a nonvirtual call on
            // ThresholdClass runs the Java base method instead of dispatching back into the
            // managed override, which would call itself again. The method ID on that path is
            // looked up on every call rather than cached.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setImageOperationListener_Lcom_vk_sdk_api_httpClient_VKImageOperation_VKImageOperationListener_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setImageOperationListener", "(Lcom/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener;)V"), __args);
        }

        /// <summary>
        /// Field ID cached on first use of either accessor; both accessors read and write the Java
        /// field directly without calling any Java method.
        /// </summary>
        static IntPtr imageDensity_jfieldId;
        [Register("imageDensity")]
        public float ImageDensity
        {
            get {
                if (imageDensity_jfieldId == IntPtr.Zero)
                    imageDensity_jfieldId = JNIEnv.GetFieldID(class_ref, "imageDensity", "F");
                return JNIEnv.GetFloatField(Handle, imageDensity_jfieldId);
            }
            set {
                if (imageDensity_jfieldId == IntPtr.Zero)
                    imageDensity_jfieldId = JNIEnv.GetFieldID(class_ref, "imageDensity", "F");
                JNIEnv.SetField(Handle, imageDensity_jfieldId, value);
            }
        }

        /// <summary>
        /// Abstract base that C# listeners derive from to receive completion and error callbacks
        /// from the image operation; it maps to a nested Java listener class.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener", DoNotGenerateAcw = true)]
        public abstract class VKImageOperationListener : VKAbstractOperation.VKAbstractCompleteListener
        {
            static IntPtr id_ctor;
            [Register(".ctor", "()V", "")]
            public VKImageOperationListener() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // Same split as the outer constructor: subclasses get an instance of their own
                // Java type, and the exact type uses the cached no-argument constructor ID.
                if (GetType() != typeof(VKImageOperationListener))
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
            /// Kept separate from the outer class's cache because the listener is a different Java
            /// class.
            /// </summary>
            internal new static IntPtr java_class_handle;
            internal new static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (VKImageOperationListener); }
            }

            protected VKImageOperationListener(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <summary>
        /// Concrete wrapper used when a Java listener object that has no C# implementation has to
        /// be seen as the abstract VKImageOperationListener; its methods forward to Java.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener", DoNotGenerateAcw = true)]
        internal class VKImageOperationListenerInvoker : VKImageOperationListener {

            public VKImageOperationListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
            {
            }

            /// <summary>
            /// Reports the invoker's own type, so runtime checks against ThresholdType treat it as
            /// a distinct wrapper type.
            /// </summary>
            protected override Type ThresholdType {
                get { return typeof (VKImageOperationListenerInvoker); }
            }

            static IntPtr id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_;
            [Register("onComplete", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Ljava/lang/Object;)V", "GetOnComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_Handler")]
            public override unsafe void OnComplete(Java.Lang.Object operationType, Java.Lang.Object responseType)
            {
                // The ID is taken from the listener class and not from the invoker, because both
                // map to the same Java type.
                if (id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ == IntPtr.Zero)
                    id_onComplete_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Ljava_lang_Object_ = JNIEnv.GetMethodID(VKImageOperationListener.class_ref, "onComplete", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Ljava/lang/Object;)V");
                // Each managed argument gets a fresh local reference, and both references are
                // released in finally even if the Java call throws.
                IntPtr native_operationType = JNIEnv.ToLocalJniHandle(operationType);
                IntPtr native_responseType = JNIEnv.ToLocalJniHandle(responseType);
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(native_operationType);
                    __args[1] = new JValue(native_responseType);
                    // Always a virtual call, because the Java object's own implementation is the
                    // one that has to run.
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
                    id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID(VKImageOperationListener.class_ref, "onError", "(Lcom/vk/sdk/api/httpClient/VKAbstractOperation;Lcom/vk/sdk/api/VKError;)V");
                IntPtr native_operationType = JNIEnv.ToLocalJniHandle(operationType);
                try
                {
                    JValue* __args = stackalloc JValue[2];
                    __args[0] = new JValue(native_operationType);
                    // vKError goes straight into the JValue with no local reference, so only
                    // native_operationType needs deleting afterwards.
                    __args[1] = new JValue(vKError);
                    JNIEnv.CallVoidMethod(Handle, id_onError_Lcom_vk_sdk_api_httpClient_VKAbstractOperation_Lcom_vk_sdk_api_VKError_, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_operationType);
                }
            }
        }

    }
}
