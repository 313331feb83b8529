/*
 * Binds the Java builder for "users" requests and its get call. Managed code calls Get, which
 * hands the parameters to Java and wraps the VKRequest that Java returns. Java can also reach a
 * managed override of Get through the registered handler and n_Get_Lcom_vk_sdk_api_VKParameters_.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binding over the Java class that builds requests of the "users" method group.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiUsers", DoNotGenerateAcw=true)]
	public class VKApiUsers : global::BelmeMex.API.Methods.VKApiBase
	{
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiUsers", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiUsers); }
		}

		protected VKApiUsers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_get_Lcom_vk_sdk_api_VKParameters_;
		/// <summary>
		/// Method ID for get, resolved against this class on the first call and reused after.
		/// </summary>
		static IntPtr id_get_Lcom_vk_sdk_api_VKParameters_;
#pragma warning disable 169
		static Delegate GetGet_Lcom_vk_sdk_api_VKParameters_Handler ()
		{
		    if (cb_get_Lcom_vk_sdk_api_VKParameters_ == null)
		        cb_get_Lcom_vk_sdk_api_VKParameters_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Lcom_vk_sdk_api_VKParameters_);
		    return cb_get_Lcom_vk_sdk_api_VKParameters_;
		}

		/// <summary>
		/// Java-side entry for get. Both incoming handles stay owned by the Java caller, and the
		/// result is returned as a fresh local reference.
		/// </summary>
		static IntPtr n_Get_Lcom_vk_sdk_api_VKParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
		    global::BelmeMex.API.Methods.VKApiUsers __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiUsers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    // A zero parameters handle reaches Get as null.
		    global::BelmeMex.API.VKParameters p0 = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKParameters> (native__params, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.Get (p0));
		}
#pragma warning restore 169

		[Android.Runtime.Register ("get", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;", "GetGet_Lcom_vk_sdk_api_VKParameters_Handler")]
		public virtual unsafe global::BelmeMex.API.VKRequest Get (global::BelmeMex.API.VKParameters @params)
		{
		    if (id_get_Lcom_vk_sdk_api_VKParameters_ == IntPtr.Zero)
		        id_get_Lcom_vk_sdk_api_VKParameters_ = JNIEnv.GetMethodID (class_ref, "get", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;");
		    // One JNI argument slot on the stack carries the Java reference of the parameters for
		    // this call only.
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (@params);
		    global::BelmeMex.API.VKRequest __ret;
		    // A plain VKApiUsers takes the virtual path. A managed subclass takes the nonvirtual
		    // one, so its override can call base.Get without looping back through Java. Either
		    // way, TransferLocalRef makes the wrapper own and release the returned local
		    // reference.
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_get_Lcom_vk_sdk_api_VKParameters_, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}
	}
}
