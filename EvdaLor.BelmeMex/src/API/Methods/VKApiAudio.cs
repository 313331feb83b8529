/*
 * Wraps an existing Java instance of the audio request class for managed code, giving the
 * Java.Lang.Object base this class's Java class and managed type through ThresholdClass and
 * ThresholdType.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binding over the Java class that builds requests of the "audio" method group.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiAudio", DoNotGenerateAcw=true)]
	public class VKApiAudio : global::BelmeMex.API.Methods.VKApiBase
	{
		/// <summary>
		/// new hides the base class's field, so this type caches its own JNI class handle, which
		/// the first FindClass call fills.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiAudio", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiAudio); }
		}

		protected VKApiAudio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
