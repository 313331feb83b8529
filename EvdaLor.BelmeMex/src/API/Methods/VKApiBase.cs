/*
 * Exposes the Java method-group base class and its getMethodsGroup accessor in both directions. A
 * managed read of MethodsGroup calls into Java with a method ID cached on first use. Java reaches
 * a managed override of MethodsGroup through GetGetMethodsGroupHandler and n_GetMethodsGroup.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binding over the Java base of the API method groups; MethodsGroup names the group
	/// ("users", "docs", ...) whose methods a subclass builds requests for.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiBase", DoNotGenerateAcw=true)]
	public abstract class VKApiBase : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiBase", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiBase); }
		}

		protected VKApiBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getMethodsGroup;
		/// <summary>
		/// Method ID resolved against this base class on first use; zero means not yet looked up.
		/// </summary>
		static IntPtr id_getMethodsGroup;
#pragma warning disable 169
		/// <summary>
		/// The runtime finds this by the name given in the Register attribute, not through a direct
		/// call.
		/// </summary>
		private static Delegate GetGetMethodsGroupHandler ()
		{
			if (cb_getMethodsGroup == null)
				cb_getMethodsGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMethodsGroup);
			return cb_getMethodsGroup;
		}

		static IntPtr n_GetMethodsGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::BelmeMex.API.Methods.VKApiBase __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string goes back to Java as a new local reference, for the Java caller to use.
			return JNIEnv.NewString (__this.MethodsGroup);
		}
#pragma warning restore 169

		protected virtual System.String MethodsGroup
		{
			[Android.Runtime.Register ("getMethodsGroup", "()Ljava/lang/String;", "GetGetMethodsGroupHandler")]
			get { unchecked {
				if (id_getMethodsGroup == IntPtr.Zero)
					id_getMethodsGroup = JNIEnv.GetMethodID (class_ref, "getMethodsGroup", "()Ljava/lang/String;");
				// ThresholdType is virtual. On a VKApiUsers instance both sides are VKApiUsers, so
				// Java is called virtually. On a managed type derived from it they differ, and the
				// call goes nonvirtually to the threshold class, so an override of MethodsGroup
				// does not call itself back through Java.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMethodsGroup), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMethodsGroup", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} }
		}
	}
}
