/*
 * Lets managed code hold the SDK's Java HTTP client and its nested request class as peers. Neither
 * type exposes methods of its own. Each one only caches its Java class reference and names itself
 * as the dispatch threshold, so the runtime can wrap Java instances it receives.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.HTTPClient
{
    /// <summary>
    /// Managed peer of the SDK's Java HTTP client.
    /// </summary>
    [Register("com/vk/sdk/api/httpClient/VKHttpClient", DoNotGenerateAcw = true)]
    public class VKHttpClient : Java.Lang.Object
    {
        /// <summary>
        /// Filled by the first read of class_ref and reused afterwards.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKHttpClient", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (VKHttpClient); }
        }

        /// <summary>
        /// The only constructor wraps an existing Java object; there is none here that creates a
        /// new Java client.
        /// </summary>
        protected VKHttpClient(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Managed peer of one prepared HTTP request.
        /// </summary>
        [Register("com/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest", DoNotGenerateAcw = true)]
        public class VKHTTPRequest : Java.Lang.Object
        {
            /// <summary>
            /// Own cache for the nested Java class, separate from the outer class's.
            /// </summary>
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass("com/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (VKHTTPRequest); }
            }

            protected VKHTTPRequest(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }
    }
}
