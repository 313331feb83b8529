/*
 * Binds the Java request-parameter holder and offers two ways to build one: a constructor taking a
 * string-keyed dictionary, and the static From over alternating keys and values. Both turn the
 * managed input into a local Java reference and make the Java call. Each releases that reference
 * in a finally block, so it is freed even when the call throws.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKParameters']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKParameters", DoNotGenerateAcw=true)]
	public class VKParameters : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKParameters", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKParameters); }
		}

		protected VKParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_util_Map_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKParameters']/constructor[@name='VKParameters' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register (".ctor", "(Ljava/util/Map;)V", "")]
		public unsafe VKParameters (IDictionary<string, global::Java.Lang.Object> fromMap)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the runtime has already bound a Java instance to this peer, no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// The map is copied into a new local Java map, which is released once the Java object
			// exists.
			IntPtr native_fromMap = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (fromMap);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_fromMap);
				// A managed subclass gets an instance of the Java type mapped to it, so Java calls
				// reach its overrides; its constructor is found by signature instead of the cached
				// ID.
				if (GetType () != typeof (VKParameters)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/Map;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Creation runs in two steps: the handle is set after allocation, before
					// FinishCreateInstance runs the Java constructor.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Map;)V", __args);
					return;
				}

				// Only exact VKParameters instances use and cache this constructor ID.
				if (id_ctor_Ljava_util_Map_ == IntPtr.Zero)
					id_ctor_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Map;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Map_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Map_, __args);
			} finally {
				// Runs after either branch, including the early return for subclasses.
				JNIEnv.DeleteLocalRef (native_fromMap);
			}
		}

		static IntPtr id_from_arrayLjava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKParameters']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
		[Register ("from", "([Ljava/lang/Object;)Lcom/vk/sdk/api/VKParameters;", "")]
		public static unsafe global::BelmeMex.API.VKParameters From (params global::Java.Lang.Object[] args)
		{
			if (id_from_arrayLjava_lang_Object_ == IntPtr.Zero)
				id_from_arrayLjava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "from", "([Ljava/lang/Object;)Lcom/vk/sdk/api/VKParameters;");
			// args alternate key, value, key, value...
			IntPtr native_args = JNIEnv.NewArray (args);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_args);
				// A static call needs no threshold check; the returned wrapper owns the local
				// reference Java gives back.
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKParameters> (JNIEnv.CallStaticObjectMethod  (class_ref, id_from_arrayLjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// With null args there is no Java array to copy back or free.
				if (args != null) {
					// Elements are copied back from the Java array into args before the array's
					// local reference is deleted.
					JNIEnv.CopyArray (native_args, args);
					JNIEnv.DeleteLocalRef (native_args);
				}
			}
		}
	}
}
