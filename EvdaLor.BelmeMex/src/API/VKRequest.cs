/*
 * Binds the Java request class, its constructor from a method name and parameters, and
 * executeWithListener, along with the nested abstract listener whose onComplete and onError
 * receive the outcome. Managed code builds a VKRequest and then calls ExecuteWithListener with a
 * listener. ExecuteAsync wraps that call in a task by passing an ActionRequestListener that
 * settles a TaskCompletionSource. Creating any managed listener also creates a matching Java
 * object. When Java later calls onComplete or onError, the runtime routes the call through the
 * registered handler and n_ method to the managed override.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKRequest", DoNotGenerateAcw=true)]
	public class VKRequest : global::Java.Lang.Object {
		#region Extensions
		/// <summary>
		/// Awaitable form of ExecuteWithListener: the task completes with the response, or faults
		/// with a VKException that wraps the VKError.
		/// </summary>
		public Task<VKResponse> ExecuteAsync ()
		{
			// The task is settled only inside the listener's callbacks; if neither callback runs,
			// it never completes.
			var tcs = new TaskCompletionSource<VKResponse> ();
			// The first callback to arrive settles the task, since a TaskCompletionSource accepts
			// SetResult or SetException only once.
			ExecuteWithListener (new ActionRequestListener (response => tcs.SetResult (response), error => tcs.SetException (new VKException (error))));
			return tcs.Task;
		}

		/// <summary>
		/// Adapts a pair of delegates to the Java listener. Either delegate may be null; the
		/// matching event is then ignored.
		/// </summary>
		internal class ActionRequestListener : VKRequestListener
		{
			private readonly Action<VKResponse> onComplete;
			private readonly Action<VKError> onError;

			/// <summary>
			/// The base VKRequestListener constructor runs first. Because this type differs from
			/// VKRequestListener, it creates an instance of the Java type mapped to this class, so
			/// Java's callbacks reach these overrides.
			/// </summary>
			public ActionRequestListener (Action<VKResponse> onComplete, Action<VKError> onError)
			{
				this.onComplete = onComplete;
				this.onError = onError;
			}

			/// <summary>
			/// Overrides without calling base, so the Java listener's own onComplete is never
			/// invoked here; only the delegate runs.
			/// </summary>
			public override void OnComplete (VKResponse response)
			{
				var handler = onComplete;
				if (handler != null)
					handler (response);
			}

			/// <summary>
			/// Same rule as OnComplete: the Java onError is not called, only the stored delegate.
			/// </summary>
			public override void OnError (VKError error)
			{
				var handler = onError;
				if (handler != null)
					handler (error);
			}
		}
		#endregion

		/// <summary>
		/// Filled by the first read of class_ref and shared by every VKRequest call below.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKRequest", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKRequest); }
		}

		protected VKRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor ID, cached only on the path for exact VKRequest instances.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Lcom_vk_sdk_api_VKParameters_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest']/constructor[@name='VKRequest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.vk.sdk.api.VKParameters']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/vk/sdk/api/VKParameters;)V", "")]
		public unsafe VKRequest (string method, global::BelmeMex.API.VKParameters parameters)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when a Java instance is already bound to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// The method name becomes a local Java string, which the finally block deletes
			// whichever branch the constructor takes.
			IntPtr native_method = JNIEnv.NewString (method);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_method);
				// The Java request receives the same Java object that the VKParameters wrapper
				// holds; nothing is copied here.
				__args [1] = new JValue (parameters);
				// Managed subclasses get an instance of the Java type mapped to them, so Java-side
				// calls reach their overrides.
				if (GetType () != typeof (VKRequest)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Lcom/vk/sdk/api/VKParameters;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// The handle is already set when FinishCreateInstance runs the Java
					// constructor.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Lcom/vk/sdk/api/VKParameters;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Lcom_vk_sdk_api_VKParameters_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Lcom_vk_sdk_api_VKParameters_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Lcom/vk/sdk/api/VKParameters;)V");
				// Exact VKRequest instances are created from the cached constructor ID on this
				// class.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Lcom_vk_sdk_api_VKParameters_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Lcom_vk_sdk_api_VKParameters_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_method);
			}
		}

		static Delegate cb_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ExecuteWithListener; builds the delegate once and
		/// reuses it.
		/// </summary>
		static Delegate GetExecuteWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_Handler ()
		{
			if (cb_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_ == null)
				cb_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ExecuteWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_);
			return cb_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_;
		}

		/// <summary>
		/// Java-side entry for executeWithListener. The request and listener handles stay owned by
		/// the caller, and the listener is wrapped as a VKRequestListener peer before the managed
		/// call.
		/// </summary>
		static void n_ExecuteWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			VKRequest __this = GetObject<VKRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			VKRequest.VKRequestListener listener = GetObject<VKRequest.VKRequestListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteWithListener (listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved once against VKRequest's class and reused for every virtual call.
		/// </summary>
		static IntPtr id_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest']/method[@name='executeWithListener' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKRequest.VKRequestListener']]"
		[Register ("executeWithListener", "(Lcom/vk/sdk/api/VKRequest$VKRequestListener;)V", "GetExecuteWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_Handler")]
		public virtual unsafe void ExecuteWithListener (VKRequest.VKRequestListener listener)
		{
			if (id_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_ == IntPtr.Zero)
				id_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_ = JNIEnv.GetMethodID (class_ref, "executeWithListener", "(Lcom/vk/sdk/api/VKRequest$VKRequestListener;)V");
			// One argument slot holds the listener's Java reference; that same Java object later
			// receives onComplete or onError.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (listener);
			// A plain VKRequest calls executeWithListener virtually. A managed subclass calls
			// VKRequest's Java implementation nonvirtually, so an override calling
			// base.ExecuteWithListener does not come back into itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_executeWithListener_Lcom_vk_sdk_api_VKRequest_VKRequestListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "executeWithListener", "(Lcom/vk/sdk/api/VKRequest$VKRequestListener;)V"), __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest.VKRequestListener']"
		[global::Android.Runtime.Register ("com/vk/sdk/api/VKRequest$VKRequestListener", DoNotGenerateAcw=true)]
		public abstract class VKRequestListener : global::Java.Lang.Object {
			/// <summary>
			/// Cache for the nested listener's Java class, separate from VKRequest's own.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/vk/sdk/api/VKRequest$VKRequestListener", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (VKRequest.VKRequestListener); }
			}

			protected VKRequestListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// No-argument Java constructor ID, cached on the exact-type path.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest.VKRequestListener']/constructor[@name='VKRequest.VKRequestListener' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public VKRequestListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// VKRequestListener is abstract, so every instance, ActionRequestListener
				// included, takes this branch and gets the Java type mapped to its managed class.
				if (GetType () != typeof (VKRequestListener)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			static Delegate cb_onComplete_Lcom_vk_sdk_api_VKResponse_;
#pragma warning disable 0169
			/// <summary>
			/// Named by the Register attribute on OnComplete; builds the delegate once.
			/// </summary>
			static Delegate GetOnComplete_Lcom_vk_sdk_api_VKResponse_Handler ()
			{
				if (cb_onComplete_Lcom_vk_sdk_api_VKResponse_ == null)
					cb_onComplete_Lcom_vk_sdk_api_VKResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnComplete_Lcom_vk_sdk_api_VKResponse_);
				return cb_onComplete_Lcom_vk_sdk_api_VKResponse_;
			}

			/// <summary>
			/// Java's onComplete lands here. For an ActionRequestListener the override passes the
			/// wrapped VKResponse to its delegate, which under ExecuteAsync completes the task with
			/// that response.
			/// </summary>
			static void n_OnComplete_Lcom_vk_sdk_api_VKResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
			{
				VKRequest.VKRequestListener __this = GetObject<VKRequest.VKRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				VKResponse response = GetObject<VKResponse> (native_response, JniHandleOwnership.DoNotTransfer);
				__this.OnComplete (response);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID used when managed code calls the Java onComplete, for example through a
			/// base call.
			/// </summary>
			static IntPtr id_onComplete_Lcom_vk_sdk_api_VKResponse_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest.VKRequestListener']/method[@name='onComplete' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKResponse']]"
			[Register ("onComplete", "(Lcom/vk/sdk/api/VKResponse;)V", "GetOnComplete_Lcom_vk_sdk_api_VKResponse_Handler")]
			public virtual unsafe void OnComplete (VKResponse response)
			{
				if (id_onComplete_Lcom_vk_sdk_api_VKResponse_ == IntPtr.Zero)
					id_onComplete_Lcom_vk_sdk_api_VKResponse_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(Lcom/vk/sdk/api/VKResponse;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (response);
				// Called virtually when the type matches ThresholdType, otherwise nonvirtually on
				// the listener class, so a managed override's base call does not re-enter itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onComplete_Lcom_vk_sdk_api_VKResponse_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onComplete", "(Lcom/vk/sdk/api/VKResponse;)V"), __args);
			}

			static Delegate cb_onError_Lcom_vk_sdk_api_VKError_;
#pragma warning disable 0169
			static Delegate GetOnError_Lcom_vk_sdk_api_VKError_Handler ()
			{
				if (cb_onError_Lcom_vk_sdk_api_VKError_ == null)
					cb_onError_Lcom_vk_sdk_api_VKError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_vk_sdk_api_VKError_);
				return cb_onError_Lcom_vk_sdk_api_VKError_;
			}

			/// <summary>
			/// Mirrors the completion path: the wrapped VKError reaches the managed OnError, which
			/// under ExecuteAsync faults the task.
			/// </summary>
			static void n_OnError_Lcom_vk_sdk_api_VKError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
			{
				VKRequest.VKRequestListener __this = GetObject<VKRequest.VKRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				VKError error = GetObject<VKError> (native_error, JniHandleOwnership.DoNotTransfer);
				__this.OnError (error);
			}
#pragma warning restore 0169

			/// <summary>
			/// Resolved on the first managed call to OnError and reused after.
			/// </summary>
			static IntPtr id_onError_Lcom_vk_sdk_api_VKError_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKRequest.VKRequestListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
			[Register ("onError", "(Lcom/vk/sdk/api/VKError;)V", "GetOnError_Lcom_vk_sdk_api_VKError_Handler")]
			public virtual unsafe void OnError (VKError error)
			{
				if (id_onError_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
					id_onError_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/vk/sdk/api/VKError;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (error);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_vk_sdk_api_VKError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onError", "(Lcom/vk/sdk/api/VKError;)V"), __args);
			}
		}
	}
}
