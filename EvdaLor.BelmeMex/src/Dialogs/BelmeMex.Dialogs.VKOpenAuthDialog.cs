/*
 * Exposes the Java class com/vk/sdk/dialogs/VKOpenAuthDialog to managed code: its string
 * constants, its protected Java fields as read/write properties, a no-argument constructor, the
 * onDismiss and show methods, and the nested OAuthWebViewClient class. Each field property
 * resolves and caches a JNI field ID on first access and then reads or writes the field on this
 * object's Handle, so the state lives in the Java object, not in managed fields. Each method
 * caches a method ID, fills an argument array and makes a virtual or non-virtual Java call, chosen
 * by comparing GetType() with ThresholdType. Java calls to managed overrides of OnDismiss and Show
 * arrive through the handler delegates and their n_ callbacks.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace BelmeMex.Dialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']"
	[global::Android.Runtime.Register ("com/vk/sdk/dialogs/VKOpenAuthDialog", DoNotGenerateAcw=true)]
	public class VKOpenAuthDialog : global::Java.Lang.Object, global::Android.Content.IDialogInterfaceOnDismissListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_API_VERSION']"
		[Register ("VK_EXTRA_API_VERSION")]
		public const string VkExtraApiVersion = (string) "version";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_CLIENT_ID']"
		[Register ("VK_EXTRA_CLIENT_ID")]
		public const string VkExtraClientId = (string) "client_id";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_REVOKE']"
		[Register ("VK_EXTRA_REVOKE")]
		public const string VkExtraRevoke = (string) "revoke";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_SCOPE']"
		[Register ("VK_EXTRA_SCOPE")]
		public const string VkExtraScope = (string) "scope";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_TOKEN_DATA']"
		[Register ("VK_EXTRA_TOKEN_DATA")]
		public const string VkExtraTokenData = (string) "extra-token-data";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_EXTRA_VALIDATION_REQUEST']"
		[Register ("VK_EXTRA_VALIDATION_REQUEST")]
		public const string VkExtraValidationRequest = (string) "extra-validation-request";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='VK_RESULT_INTENT_NAME']"
		[Register ("VK_RESULT_INTENT_NAME")]
		public const string VkResultIntentName = (string) "com.vk.auth-token";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mAlertDialog']"
		[Register ("mAlertDialog")]
		protected Android.App.AlertDialog MAlertDialog {
			// Each read fetches the current Java value, so two reads can return different wrappers
			// if Java code changed the field in between.
			get {
				// The field ID is resolved once against class_ref by the Java name and type
				// signature. These strings must match the Java declaration exactly, or the lookup
				// fails.
				if (mAlertDialog_jfieldId == IntPtr.Zero)
					mAlertDialog_jfieldId = JNIEnv.GetFieldID (class_ref, "mAlertDialog", "Landroid/app/AlertDialog;");
				// GetObjectField returns a new local reference. TransferLocalRef hands it to the
				// returned wrapper, so repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Android.App.AlertDialog> (JNIEnv.GetObjectField (Handle, mAlertDialog_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mAlertDialog_jfieldId == IntPtr.Zero)
					mAlertDialog_jfieldId = JNIEnv.GetFieldID (class_ref, "mAlertDialog", "Landroid/app/AlertDialog;");
				// The local reference made for value is needed only for the SetField call. The
				// finally block deletes it even if SetField throws, because the Java field holds
				// its own reference once set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mAlertDialog_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// A single field ID serves every instance, since field IDs belong to the class and not to
		/// an object.
		/// </summary>
		static IntPtr mAlertDialog_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mBundle']"
		[Register ("mBundle")]
		protected Android.OS.Bundle MBundle {
			// Follows the same read and write pattern as MAlertDialog for the Java Bundle field
			// mBundle.
			get {
				if (mBundle_jfieldId == IntPtr.Zero)
					mBundle_jfieldId = JNIEnv.GetFieldID (class_ref, "mBundle", "Landroid/os/Bundle;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.GetObjectField (Handle, mBundle_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mBundle_jfieldId == IntPtr.Zero)
					mBundle_jfieldId = JNIEnv.GetFieldID (class_ref, "mBundle", "Landroid/os/Bundle;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mBundle_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mBundle_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mData']"
		[Register ("mData")]
		protected Android.Content.Intent MData {
			// Follows the same pattern for the Intent field mData. The getter returns a wrapper
			// over the Java object, not a copy made in managed code.
			get {
				if (mData_jfieldId == IntPtr.Zero)
					mData_jfieldId = JNIEnv.GetFieldID (class_ref, "mData", "Landroid/content/Intent;");
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.GetObjectField (Handle, mData_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mData_jfieldId == IntPtr.Zero)
					mData_jfieldId = JNIEnv.GetFieldID (class_ref, "mData", "Landroid/content/Intent;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mData_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mProgress']"
		[Register ("mProgress")]
		protected Android.Views.View MProgress {
			// Follows the same pattern for the View field mProgress. Setting it replaces the Java
			// reference only and does not touch any view hierarchy.
			get {
				if (mProgress_jfieldId == IntPtr.Zero)
					mProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "mProgress", "Landroid/view/View;");
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.GetObjectField (Handle, mProgress_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mProgress_jfieldId == IntPtr.Zero)
					mProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "mProgress", "Landroid/view/View;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mProgress_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mProgress_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mReqCode']"
		[Register ("mReqCode")]
		protected int MReqCode {
			// Primitive int field: GetIntField and SetField pass the value directly, so no local
			// reference needs to be created or deleted.
			get {
				if (mReqCode_jfieldId == IntPtr.Zero)
					mReqCode_jfieldId = JNIEnv.GetFieldID (class_ref, "mReqCode", "I");
				return JNIEnv.GetIntField (Handle, mReqCode_jfieldId);
			}
			set {
				if (mReqCode_jfieldId == IntPtr.Zero)
					mReqCode_jfieldId = JNIEnv.GetFieldID (class_ref, "mReqCode", "I");
				JNIEnv.SetField (Handle, mReqCode_jfieldId, value);
			}
		}
		static IntPtr mReqCode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mResCode']"
		[Register ("mResCode")]
		protected int MResCode {
			// Follows the same int-field pattern as MReqCode for mResCode, with its own cached
			// field ID.
			get {
				if (mResCode_jfieldId == IntPtr.Zero)
					mResCode_jfieldId = JNIEnv.GetFieldID (class_ref, "mResCode", "I");
				return JNIEnv.GetIntField (Handle, mResCode_jfieldId);
			}
			set {
				if (mResCode_jfieldId == IntPtr.Zero)
					mResCode_jfieldId = JNIEnv.GetFieldID (class_ref, "mResCode", "I");
				JNIEnv.SetField (Handle, mResCode_jfieldId, value);
			}
		}
		static IntPtr mResCode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mView']"
		[Register ("mView")]
		protected Android.Views.View MView {
			// Follows the same object-field pattern for the View field mView.
			get {
				if (mView_jfieldId == IntPtr.Zero)
					mView_jfieldId = JNIEnv.GetFieldID (class_ref, "mView", "Landroid/view/View;");
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.GetObjectField (Handle, mView_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mView_jfieldId == IntPtr.Zero)
					mView_jfieldId = JNIEnv.GetFieldID (class_ref, "mView", "Landroid/view/View;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mView_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mView_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mVkError']"
		[Register ("mVkError")]
		protected global::BelmeMex.API.VKError MVkError {
			// The VKError field's type signature names the Java class com/vk/sdk/api/VKError, and
			// the getter wraps the value as the managed BelmeMex.API.VKError.
			get {
				if (mVkError_jfieldId == IntPtr.Zero)
					mVkError_jfieldId = JNIEnv.GetFieldID (class_ref, "mVkError", "Lcom/vk/sdk/api/VKError;");
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKError> (JNIEnv.GetObjectField (Handle, mVkError_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mVkError_jfieldId == IntPtr.Zero)
					mVkError_jfieldId = JNIEnv.GetFieldID (class_ref, "mVkError", "Lcom/vk/sdk/api/VKError;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mVkError_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mVkError_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/field[@name='mWebView']"
		[Register ("mWebView")]
		protected Android.Webkit.WebView MWebView {
			// Follows the same object-field pattern for the WebView field mWebView.
			get {
				if (mWebView_jfieldId == IntPtr.Zero)
					mWebView_jfieldId = JNIEnv.GetFieldID (class_ref, "mWebView", "Landroid/webkit/WebView;");
				return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (JNIEnv.GetObjectField (Handle, mWebView_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mWebView_jfieldId == IntPtr.Zero)
					mWebView_jfieldId = JNIEnv.GetFieldID (class_ref, "mWebView", "Landroid/webkit/WebView;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mWebView_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr mWebView_jfieldId;

		/// <summary>
		/// This class handle is separate from VKCaptchaDialog's. The `new` modifier hides the
		/// member of the same name in Java.Lang.Object, so each wrapper class keeps its own cache.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/dialogs/VKOpenAuthDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by OnDismiss and Show to decide whether the call can be virtual. Subclasses see
		/// ThresholdType differ from GetType().
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKOpenAuthDialog); }
		}

		/// <summary>
		/// Wraps an existing Java VKOpenAuthDialog; the runtime uses it when a Java reference has
		/// to become a managed object.
		/// </summary>
		protected VKOpenAuthDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/constructor[@name='VKOpenAuthDialog' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public VKOpenAuthDialog ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The Java object already exists and is bound to this instance, so construction stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			// Subclasses are created by signature from their own type so that the Java object
			// matches the registered subclass. The handle is set before FinishCreateInstance runs
			// the Java constructor.
			if (GetType () != typeof (VKOpenAuthDialog)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The no-argument constructor ID is cached on first direct construction of an exact
			// VKOpenAuthDialog.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_ctor;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate the runtime binds to Java's onDismiss for managed subclasses. It
		/// is created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetOnDismiss_Landroid_content_DialogInterface_Handler ()
		{
			if (cb_onDismiss_Landroid_content_DialogInterface_ == null)
				cb_onDismiss_Landroid_content_DialogInterface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDismiss_Landroid_content_DialogInterface_);
			return cb_onDismiss_Landroid_content_DialogInterface_;
		}

		/// <summary>
		/// Converts the borrowed JNI handles into wrappers without taking ownership, then calls the
		/// virtual OnDismiss so that any managed override handles the dismiss.
		/// </summary>
		static void n_OnDismiss_Landroid_content_DialogInterface_ (IntPtr jnienv, IntPtr native__this, IntPtr native__dialog)
		{
			VKOpenAuthDialog __this = global::Java.Lang.Object.GetObject<VKOpenAuthDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.IDialogInterface p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterface> (native__dialog, JniHandleOwnership.DoNotTransfer);
			__this.OnDismiss (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onDismiss_Landroid_content_DialogInterface_;
		static IntPtr id_onDismiss_Landroid_content_DialogInterface_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/method[@name='onDismiss' and count(parameter)=1 and parameter[1][@type='android.content.DialogInterface']]"
		[Register ("onDismiss", "(Landroid/content/DialogInterface;)V", "GetOnDismiss_Landroid_content_DialogInterface_Handler")]
		public virtual unsafe void OnDismiss (global::Android.Content.IDialogInterface dialog)
		{
			// Resolves the onDismiss method ID once. The same ID is used for the virtual call path
			// below.
			if (id_onDismiss_Landroid_content_DialogInterface_ == IntPtr.Zero)
				id_onDismiss_Landroid_content_DialogInterface_ = JNIEnv.GetMethodID (class_ref, "onDismiss", "(Landroid/content/DialogInterface;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (dialog);
			// The non-virtual branch runs the Java onDismiss itself. Without it, base.OnDismiss
			// from a managed override would re-enter the override through n_OnDismiss.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onDismiss_Landroid_content_DialogInterface_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDismiss", "(Landroid/content/DialogInterface;)V"), __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the four-argument show. The Action signature has an int slot for reqCode,
		/// which JNI passes by value rather than as a handle.
		/// </summary>
		static Delegate GetShow_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_Handler ()
		{
			if (cb_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_ == null)
				cb_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_Show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_);
			return cb_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_;
		}

		/// <summary>
		/// reqCode arrives as a plain int and goes through unchanged. The activity, bundle and
		/// vkError handles are wrapped without taking ownership.
		/// </summary>
		static void n_Show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_ (IntPtr jnienv, IntPtr native__this, IntPtr native__activity, IntPtr native__bundle, int reqCode, IntPtr native__vkError)
		{
			VKOpenAuthDialog __this = global::Java.Lang.Object.GetObject<VKOpenAuthDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native__activity, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native__bundle, JniHandleOwnership.DoNotTransfer);
			global::BelmeMex.API.VKError p3 = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKError> (native__vkError, JniHandleOwnership.DoNotTransfer);
			__this.Show (p0, p1, reqCode, p3);
		}
#pragma warning restore 0169

		static Delegate cb_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_;
		static IntPtr id_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog']/method[@name='show' and count(parameter)=4 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='int'] and parameter[4][@type='com.vk.sdk.api.VKError']]"
		[Register ("show", "(Landroid/app/Activity;Landroid/os/Bundle;ILcom/vk/sdk/api/VKError;)V", "GetShow_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_Handler")]
		public virtual unsafe void Show (global::Android.App.Activity activity, global::Android.OS.Bundle bundle, int reqCode, global::BelmeMex.API.VKError vkError)
		{
			// Resolves the show method ID with its full signature, which names an Activity, a
			// Bundle, an int and a VKError, and caches it.
			if (id_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_ == IntPtr.Zero)
				id_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID (class_ref, "show", "(Landroid/app/Activity;Landroid/os/Bundle;ILcom/vk/sdk/api/VKError;)V");
			// The order of the arguments must match the Java signature. For example, reqCode 5
			// goes into slot 2 as an int JValue between the bundle and vkError.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (activity);
			__args [1] = new JValue (bundle);
			__args [2] = new JValue (reqCode);
			__args [3] = new JValue (vkError);
			// Uses the same virtual versus non-virtual choice as OnDismiss, so a managed override
			// of Show can call the base version without looping.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_show_Landroid_app_Activity_Landroid_os_Bundle_ILcom_vk_sdk_api_VKError_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "show", "(Landroid/app/Activity;Landroid/os/Bundle;ILcom/vk/sdk/api/VKError;)V"), __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog.OAuthWebViewClient']"
		[global::Android.Runtime.Register ("com/vk/sdk/dialogs/VKOpenAuthDialog$OAuthWebViewClient", DoNotGenerateAcw=true)]
		public class OAuthWebViewClient : global::Android.Webkit.WebViewClient {

			/// <summary>
			/// Class handle for the Java nested class, named with a $ separator. It is cached
			/// separately from the outer class's handle.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/vk/sdk/dialogs/VKOpenAuthDialog$OAuthWebViewClient", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (OAuthWebViewClient); }
			}

			/// <summary>
			/// Wraps an existing Java OAuthWebViewClient object for the runtime.
			/// </summary>
			protected OAuthWebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.dialogs']/class[@name='VKOpenAuthDialog.OAuthWebViewClient']/constructor[@name='VKOpenAuthDialog.OAuthWebViewClient' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.dialogs.VKOpenAuthDialog']]"
			[Register (".ctor", "(Lcom/vk/sdk/dialogs/VKOpenAuthDialog;)V", "")]
			public unsafe OAuthWebViewClient (global::BelmeMex.Dialogs.VKOpenAuthDialog p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already bound to this instance.
				if (Handle != IntPtr.Zero)
					return;

				// The Java constructor takes the owning VKOpenAuthDialog as its only argument.
				// Passing p0 links this client to that dialog's Java object.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass is created through its own registered Java type, with the
				// handle bound before the Java constructor runs.
				if (GetType () != typeof (OAuthWebViewClient)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/vk/sdk/dialogs/VKOpenAuthDialog;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/vk/sdk/dialogs/VKOpenAuthDialog;)V", __args);
					return;
				}

				// Resolves and caches the constructor ID taking a VKOpenAuthDialog, for direct
				// construction of an exact OAuthWebViewClient.
				if (id_ctor_Lcom_vk_sdk_dialogs_VKOpenAuthDialog_ == IntPtr.Zero)
					id_ctor_Lcom_vk_sdk_dialogs_VKOpenAuthDialog_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/vk/sdk/dialogs/VKOpenAuthDialog;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_vk_sdk_dialogs_VKOpenAuthDialog_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_vk_sdk_dialogs_VKOpenAuthDialog_, __args);
			}

			/// <summary>
			/// Static cache shared by all OAuthWebViewClient instances; it stays zero until the
			/// first direct construction.
			/// </summary>
			static IntPtr id_ctor_Lcom_vk_sdk_dialogs_VKOpenAuthDialog_;
		}
	}
}
