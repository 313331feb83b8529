/*
 * Wraps a Java parser class as a managed subclass of VKParser that is built from a Java Class
 * object. The wrapper keeps its own class handle and constructor ID. It creates the Java object in
 * two steps, allocating first and then running the constructor.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKDefaultParser']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKDefaultParser", DoNotGenerateAcw=true)]
	public class VKDefaultParser : global::BelmeMex.API.VKParser {
		/// <summary>
		/// Declared new so this class resolves and caches its own Java class instead of the handle
		/// held by VKParser.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKDefaultParser", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKDefaultParser); }
		}

		protected VKDefaultParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_lang_Class_;
#pragma warning disable 0109

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKDefaultParser']/constructor[@name='VKDefaultParser' and count(parameter)=1 and parameter[1][@type='java.lang.Class']]"
		[Register (".ctor", "(Ljava/lang/Class;)V", "")]
		public unsafe VKDefaultParser (global::Java.Lang.Class objectModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The argument array is built before the branch because both creation paths pass the
			// same objectModel handle to the Java constructor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (objectModel);

			// A managed subclass is created from its own runtime type, with the Class argument
			// still passed through.
			if (GetType () != typeof (VKDefaultParser)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/Class;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/Class;)V", __args);
				return;
			}

			if (id_ctor_Ljava_lang_Class_ == IntPtr.Zero)
				id_ctor_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/Class;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_Class_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_Class_, __args);
		}

#pragma warning restore 0109
	}
}
