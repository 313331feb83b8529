/*
 * Wraps an existing Java instance of the groups request class, so that calls reach that class's
 * Java object through its handle.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binding over the Java class that builds requests of the "groups" method group.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiGroups", DoNotGenerateAcw=true)]
	public class VKApiGroups : global::BelmeMex.API.Methods.VKApiBase
	{
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiGroups", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base class uses ThresholdClass with ThresholdType to pick the class whose methods
		/// calls resolve against, so this must return this class's own reference.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiGroups); }
		}

		protected VKApiGroups (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
