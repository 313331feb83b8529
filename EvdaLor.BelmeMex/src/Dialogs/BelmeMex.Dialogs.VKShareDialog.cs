/*
 * Exposes a Java dialog fragment to managed code and lets a managed listener learn how a share
 * ended. A managed call to SetShareDialogListener goes out to Java through a cached method ID.
 * When Java itself calls setShareDialogListener on a managed subclass, the runtime gets the
 * delegate from the handler named in the Register attribute. It then routes the call through the
 * static n_ method back into the virtual managed method. The class reference, the method ID and
 * the delegate all live in static fields and are filled lazily on first use.
 */
using System;
using Android.Runtime;

namespace BelmeMex.Dialogs
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKShareDialog']"
	[global::Android.Runtime.Register ("com/vk/sdk/dialogs/VKShareDialog", DoNotGenerateAcw=true)]
	public partial class VKShareDialog : global::Android.Support.V4.App.DialogFragment {

		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it. class_ref passes it by
		/// ref, so the lookup happens only on the first access.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/dialogs/VKShareDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where Java dispatch stops. SetShareDialogListener
		/// compares GetType() with ThresholdType to choose between a virtual and a non-virtual Java
		/// call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKShareDialog); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists. transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected VKShareDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and caches it, so every registration of an override shares a
		/// single delegate instance.
		/// </summary>
		static Delegate GetSetShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_Handler ()
		{
			if (cb_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_ == null)
				cb_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_);
			return cb_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_;
		}

		static IntPtr n_SetShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native__listener)
		{
			// Java keeps ownership of both incoming references, hence DoNotTransfer. The listener
			// is looked up as the managed interface so that an override receives a typed value.
			VKShareDialog __this = global::Java.Lang.Object.GetObject<VKShareDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			VKShareDialog.IVKShareDialogListener p0 = global::Java.Lang.Object.GetObject<VKShareDialog.IVKShareDialogListener> (native__listener, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java as a new local reference, which Java then owns.
			return JNIEnv.ToLocalJniHandle (__this.SetShareDialogListener (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKShareDialog']/method[@name='setShareDialogListener' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.dialogs.VKShareDialog.VKShareDialogListener']]"
		[Register ("setShareDialogListener", "(Lcom/vk/sdk/dialogs/VKShareDialog$VKShareDialogListener;)Lcom/vk/sdk/dialogs/VKShareDialog;", "GetSetShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_Handler")]
		public virtual unsafe VKShareDialog SetShareDialogListener (VKShareDialog.IVKShareDialogListener listener)
		{
			if (id_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_ == IntPtr.Zero)
				id_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_ = JNIEnv.GetMethodID (class_ref, "setShareDialogListener", "(Lcom/vk/sdk/dialogs/VKShareDialog$VKShareDialogListener;)Lcom/vk/sdk/dialogs/VKShareDialog;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (listener);
			// A subclass that overrides SetShareDialogListener would be re-entered if the Java
			// method were called virtually. For subclasses, the Java base implementation is
			// therefore called non-virtually, and that branch looks up its method ID on every call
			// instead of caching it.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<VKShareDialog> (JNIEnv.CallObjectMethod  (Handle, id_setShareDialogListener_Lcom_vk_sdk_dialogs_VKShareDialog_VKShareDialogListener_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<VKShareDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShareDialogListener", "(Lcom/vk/sdk/dialogs/VKShareDialog$VKShareDialogListener;)Lcom/vk/sdk/dialogs/VKShareDialog;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Told how the share ended: posted (with the post id), cancelled, or failed.
		/// </summary>
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.vk.sdk.dialogs']/interface[@name='VKShareDialog.VKShareDialogListener']"
		[Register ("com/vk/sdk/dialogs/VKShareDialog$VKShareDialogListener", "", "")]
		public partial interface IVKShareDialogListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/interface[@name='VKShareDialog.VKShareDialogListener']/method[@name='onVkShareComplete' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onVkShareComplete", "(I)V", "")]
			void OnVkShareComplete (int postId);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/interface[@name='VKShareDialog.VKShareDialogListener']/method[@name='onVkShareCancel' and count(parameter)=0]"
			[Register ("onVkShareCancel", "()V", "")]
			void OnVkShareCancel ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/interface[@name='VKShareDialog.VKShareDialogListener']/method[@name='onVkShareError' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
			[Register ("onVkShareError", "(Lcom/vk/sdk/api/VKError;)V", "")]
			void OnVkShareError (global::BelmeMex.API.VKError error);
		}
	}
}
