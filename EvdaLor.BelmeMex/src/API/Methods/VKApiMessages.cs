/*
 * Lets managed code hold the Java builder for the "messages" method group as a VKApiBase subclass
 * with no members of its own. MethodsGroup comes from the base and is dispatched with this class
 * as the threshold.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binding over the Java class that builds requests of the "messages" method group.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiMessages", DoNotGenerateAcw=true)]
	public class VKApiMessages : global::BelmeMex.API.Methods.VKApiBase
	{
		/// <summary>
		/// Own class cache, hiding the base's with new so the two lookups don't share one handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiMessages", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiMessages); }
		}

		protected VKApiMessages (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
