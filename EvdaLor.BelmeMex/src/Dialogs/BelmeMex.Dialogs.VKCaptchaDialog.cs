/*
 * Wraps the Java class com/vk/sdk/dialogs/VKCaptchaDialog so managed code can build it from a
 * VKError and call its show method through JNI. The constructor creates the Java object and binds
 * its handle to this wrapper. Show looks up the Java method ID once, caches it, and calls into
 * Java. When Java calls show on an instance whose managed type overrides Show, the runtime reaches
 * that override through the delegate cached by the handler method and through n_Show, which turns
 * the raw JNI handles back into managed objects.
 */
using System;
using Android.Runtime;

namespace BelmeMex.Dialogs
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKCaptchaDialog']"
	[global::Android.Runtime.Register ("com/vk/sdk/dialogs/VKCaptchaDialog", DoNotGenerateAcw=true)]
	public class VKCaptchaDialog : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI class handle that JNIEnv.FindClass fills in through the ref parameter on
		/// first use, so later uses of class_ref reuse it instead of searching again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/dialogs/VKCaptchaDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the Java class this wrapper binds. Show compares
		/// GetType() with ThresholdType to choose between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKCaptchaDialog); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. The transfer value says whether the
		/// wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected VKCaptchaDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKCaptchaDialog']/constructor[@name='VKCaptchaDialog' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
		[Register (".ctor", "(Lcom/vk/sdk/api/VKError;)V", "")]
		public unsafe VKCaptchaDialog (global::BelmeMex.API.VKError captchaError)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this instance, so creating
			// another would leave two Java objects for one managed object.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (captchaError);
			// A managed subclass needs a Java object of its own registered Java type, so it is
			// created from GetType() by signature rather than through the cached VKCaptchaDialog
			// constructor ID. StartCreateInstance yields the reference, SetHandle takes ownership
			// of that local ref, and FinishCreateInstance then runs the Java constructor with the
			// same arguments.
			if (GetType () != typeof (VKCaptchaDialog)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/vk/sdk/api/VKError;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/vk/sdk/api/VKError;)V", __args);
				return;
			}

			// Zero means the constructor ID has not been looked up yet. It is resolved once and
			// then reused by every later direct construction.
			if (id_ctor_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
				id_ctor_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/vk/sdk/api/VKError;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_vk_sdk_api_VKError_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_vk_sdk_api_VKError_, __args);
		}

		/// <summary>
		/// Method ID of the Java constructor taking a VKError. It stays zero until the first
		/// construction of an exact VKCaptchaDialog.
		/// </summary>
		static IntPtr id_ctor_Lcom_vk_sdk_api_VKError_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Show. The runtime calls it to get the delegate for
		/// Java overrides of show, and the delegate is built once and cached in the static field.
		/// </summary>
		static Delegate GetShow_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_Handler ()
		{
			if (cb_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_ == null)
				cb_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_);
			return cb_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_;
		}

		/// <summary>
		/// Entry point from Java. The handles are only borrowed for this call, hence DoNotTransfer,
		/// and the virtual Show call lets a managed override run.
		/// </summary>
		static void n_Show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native__context, IntPtr native__onDismissListener)
		{
			VKCaptchaDialog __this = global::Java.Lang.Object.GetObject<VKCaptchaDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native__context, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IDialogInterfaceOnDismissListener p1 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterfaceOnDismissListener> (native__onDismissListener, JniHandleOwnership.DoNotTransfer);
			__this.Show (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_;
		static IntPtr id_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKCaptchaDialog']/method[@name='show' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.DialogInterface.OnDismissListener']]"
		[Register ("show", "(Landroid/content/Context;Landroid/content/DialogInterface$OnDismissListener;)V", "GetShow_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_Handler")]
		public virtual unsafe void Show (global::Android.Content.Context context, global::Android.Content.IDialogInterfaceOnDismissListener onDismissListener)
		{
			// The show method ID is looked up once against class_ref and cached for all instances.
			if (id_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_ == IntPtr.Zero)
				id_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_ = JNIEnv.GetMethodID (class_ref, "show", "(Landroid/content/Context;Landroid/content/DialogInterface$OnDismissListener;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			__args [1] = new JValue (onDismissListener);
			// For an exact VKCaptchaDialog, a virtual call lets Java dispatch normally. For a
			// subclass, a virtual call would come back through n_Show into the managed override
			// and loop when that override calls base.Show, so the Java implementation is called
			// non-virtually on ThresholdClass instead. That branch looks up the method ID on every
			// call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_show_Landroid_content_Context_Landroid_content_DialogInterface_OnDismissListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "show", "(Landroid/content/Context;Landroid/content/DialogInterface$OnDismissListener;)V"), __args);
		}

	}
}
