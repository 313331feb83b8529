/*
 * Represents the Java operation that runs one HTTP request as a subclass of VKAbstractOperation.
 * It adds only its own class lookup and threshold, so wrapping resolves against this subclass
 * rather than the base.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.HTTPClient
{
    /// <summary>
    /// Managed peer of the Java operation that runs one HTTP request.
    /// </summary>
    [Register("com/vk/sdk/api/httpClient/VKHttpOperation", DoNotGenerateAcw = true)]
    public class VKHttpOperation : VKAbstractOperation
    {
        /// <summary>
        /// Hides the base class's cache with new, so each class keeps its own Java class reference.
        /// </summary>
        internal new static IntPtr java_class_handle;
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKHttpOperation", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (VKHttpOperation); }
        }

        protected VKHttpOperation(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
