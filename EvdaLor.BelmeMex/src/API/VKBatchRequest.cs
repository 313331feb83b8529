/*
 * Wraps the Java class com.vk.sdk.api.VKBatchRequest so managed code can build a batch from
 * several VKRequest objects, run it, cancel it and receive results through a listener. Each bound
 * member looks up a JNI class, field or method ID once, keeps it in a static and then calls Java
 * through the object's Handle. Java calls back into managed code through static n_ methods, which
 * find the managed wrapper for a Java reference and call its virtual method. The Extensions region
 * builds delegate and Task forms on top of the listener-based ExecuteWithListener, with
 * ActionBatchRequestListener routing the results.
 */
using System;

using Android.Runtime;
using System.Threading.Tasks;

namespace BelmeMex.API
{
    /**
 * VKApiBatchRequest - объект, являющийся списком параллельных запросов. После заполнения списка пакетный запрос можно отправить на исполнение методом
 * executeWithListener.
 * 
 * The updated set of APIs is available in the official documentation.
 * @see <a href="http://vk.com/dev/">the official documentation</a>
 */
    [Register("com/vk/sdk/api/VKBatchRequest", DoNotGenerateAcw=true)]
	public class VKBatchRequest : VKObject  {
        #region Extensions
        /// <summary>
        /// Wraps the two delegates in an ActionBatchRequestListener and passes it to the bound
        /// ExecuteWithListener, so the Java side sees an ordinary listener object; with onError
        /// left null, errors reach no handler.
        /// </summary>
        public void ExecuteWithListener(Action<VKResponse[]> onComplete, Action<VKError> onError = null)
        {
            ExecuteWithListener(new ActionBatchRequestListener(onComplete, onError));
        }

        /// <summary>
        /// Turns the listener callbacks into a Task: a completed batch sets the result to the
        /// response array, and a failed one faults the task with a VKException built from the
        /// VKError, so an await rethrows it.
        /// </summary>
        public Task<VKResponse[]> ExecuteAsync()
        {
            var tcs = new TaskCompletionSource<VKResponse[]>();
            // Both lambdas capture the same TaskCompletionSource, and the returned task finishes
            // only when the Java side calls OnComplete or OnError.
            ExecuteWithListener(response => tcs.SetResult(response), error => tcs.SetException(new VKException(error)));
            return tcs.Task;
        } 
        #endregion

        /// <summary>
        /// Managed listener that forwards the Java callbacks to the delegates given to its
        /// constructor; because it is a managed subclass, the base constructor creates a Java peer
        /// whose callbacks arrive through the n_ methods below.
        /// </summary>
        internal class ActionBatchRequestListener : VKBatchRequestListener
        {
            private readonly Action<VKResponse[]> onComplete;
            private readonly Action<VKError> onError;

            public ActionBatchRequestListener(Action<VKResponse[]> onComplete, Action<VKError> onError)
            {
                this.onComplete = onComplete;
                this.onError = onError;
            }

            public override void OnComplete(VKResponse[] responses)
            {
                // Copies the delegate into a local before the null check, so the check and the
                // call use the same value.
                var response = onComplete;
                if (response != null)
                {
                    response(responses);
                }
            }

            public override void OnError(VKError error)
            {
                // A null onError means errors are dropped here, since this override does not call
                // the base OnError.
                var handler = onError;
                if (handler != null)
                {
                    handler(error);
                }
            }

        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/field[@name='requestListener']"
        [Register ("requestListener")]
		public VKBatchRequest.VKBatchRequestListener RequestListener {
			// The field ID is looked up once and kept in requestListener_jfieldId for later reads
			// and writes.
			get {
				if (requestListener_jfieldId == IntPtr.Zero)
					requestListener_jfieldId = JNIEnv.GetFieldID (class_ref, "requestListener", "Lcom/vk/sdk/api/VKBatchRequest$VKBatchRequestListener;");
				// GetObjectField returns a new local reference, and TransferLocalRef hands it to
				// the returned wrapper, so the caller does not delete it.
				return GetObject<VKBatchRequest.VKBatchRequestListener> (JNIEnv.GetObjectField (Handle, requestListener_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (requestListener_jfieldId == IntPtr.Zero)
					requestListener_jfieldId = JNIEnv.GetFieldID (class_ref, "requestListener", "Lcom/vk/sdk/api/VKBatchRequest$VKBatchRequestListener;");
				// The local handle is only needed for the SetField call; the Java field keeps its
				// own reference, so the finally block deletes the local one even if SetField
				// throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, requestListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/field[@name='requestListener']"
		static IntPtr requestListener_jfieldId;
		
		/// <summary>
		/// Cached Java class reference, filled in by the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		
		/// <summary>
		/// FindClass receives java_class_handle by ref, so the class is looked up on first use and
		/// the cached handle is returned after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/VKBatchRequest", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType decide how bound methods dispatch: when the runtime
		/// type is exactly VKBatchRequest, the call goes through Java virtual dispatch; for a
		/// managed subclass, it goes nonvirtually to this Java class, so a managed override that
		/// calls base reaches the Java implementation rather than looping back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override Type ThresholdType {
			get { return typeof (VKBatchRequest); }
		}
		
		/// <summary>
		/// Used when wrapping an existing Java object; transfer says whether the wrapper takes
		/// ownership of javaReference.
		/// </summary>
		protected VKBatchRequest (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java constructor that takes a VKRequest array; looked up only for
		/// direct VKBatchRequest instances.
		/// </summary>
		static IntPtr id_ctor_arrayLcom_vk_sdk_api_VKRequest_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/constructor[@name='VKBatchRequest' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKRequest[]']]"
		[Register (".ctor", "([Lcom/vk/sdk/api/VKRequest;)V", "")]
		public unsafe VKBatchRequest (params VKRequest[] requests)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;
			
			// Converts the managed requests to a Java array that is passed as the single
			// constructor argument.
			IntPtr native_requests = JNIEnv.NewArray (requests);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_requests);
				// A managed subclass needs a Java object of its own Java peer type, so creation
				// goes by GetType() and the constructor signature, not by the cached ID of this
				// class.
				if (GetType () != typeof (VKBatchRequest)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "([Lcom/vk/sdk/api/VKRequest;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([Lcom/vk/sdk/api/VKRequest;)V", __args);
					return;
				}
				
				// For VKBatchRequest itself, the cached constructor ID is used;
				// StartCreateInstance allocates the object and FinishCreateInstance runs the Java
				// constructor once the handle is set.
				if (id_ctor_arrayLcom_vk_sdk_api_VKRequest_ == IntPtr.Zero)
					id_ctor_arrayLcom_vk_sdk_api_VKRequest_ = JNIEnv.GetMethodID (class_ref, "<init>", "([Lcom/vk/sdk/api/VKRequest;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayLcom_vk_sdk_api_VKRequest_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayLcom_vk_sdk_api_VKRequest_, __args);
			} finally {
				// Copies any element changes made on the Java side back into the caller's array,
				// then frees the temporary Java array; this runs on both the success path and the
				// exception path.
				if (requests != null) {
					JNIEnv.CopyArray (native_requests, requests);
					JNIEnv.DeleteLocalRef (native_requests);
				}
			}
		}
		
		/// <summary>
		/// Cached delegate for the cancel callback, created on first request.
		/// </summary>
		static Delegate cb_cancel;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Cancel; it supplies the delegate the runtime uses
		/// when Java calls cancel on a managed subclass.
		/// </summary>
		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null)
				cb_cancel = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Cancel);
			return cb_cancel;
		}
#pragma warning restore 0169

		/// <summary>
		/// Entry point from Java: finds the managed object for native__this without taking
		/// ownership of the reference and calls its Cancel, so a managed override runs.
		/// </summary>
		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			VKBatchRequest __this = GetObject<VKBatchRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Cancel ();
		}

		static IntPtr id_cancel;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/method[@name='cancel' and count(parameter)=0]"
		[Register ("cancel", "()V", "GetCancelHandler")]
		public virtual unsafe void Cancel ()
		{
			if (id_cancel == IntPtr.Zero)
				id_cancel = JNIEnv.GetMethodID (class_ref, "cancel", "()V");
			// A direct instance uses virtual Java dispatch with the cached ID; a subclass calls
			// the Java class's own cancel nonvirtually, with its method ID looked up on each such
			// call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_cancel);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancel", "()V"));
		}
		
		static Delegate cb_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_;
#pragma warning disable 0169
		static Delegate GetExecuteWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_Handler ()
		{
			if (cb_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_ == null)
				cb_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ExecuteWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_);
			return cb_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for executeWithListener: both references stay owned by Java
		/// (DoNotTransfer) while the managed override or base method runs.
		/// </summary>
		static void n_ExecuteWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			VKBatchRequest __this = GetObject<VKBatchRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			VKBatchRequest.VKBatchRequestListener listener = GetObject<VKBatchRequest.VKBatchRequestListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteWithListener (listener);
		}

		static IntPtr id_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/method[@name='executeWithListener' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKBatchRequest.VKBatchRequestListener']]"
		[Register ("executeWithListener", "(Lcom/vk/sdk/api/VKBatchRequest$VKBatchRequestListener;)V", "GetExecuteWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_Handler")]
		public virtual unsafe void ExecuteWithListener (VKBatchRequest.VKBatchRequestListener listener)
		{
			if (id_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_ == IntPtr.Zero)
				id_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_ = JNIEnv.GetMethodID (class_ref, "executeWithListener", "(Lcom/vk/sdk/api/VKBatchRequest$VKBatchRequestListener;)V");
			// The listener's Java handle is the single argument; a managed listener such as
			// ActionBatchRequestListener passes its own Java peer.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (listener);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_executeWithListener_Lcom_vk_sdk_api_VKBatchRequest_VKBatchRequestListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "executeWithListener", "(Lcom/vk/sdk/api/VKBatchRequest$VKBatchRequestListener;)V"), __args);
		}
		
		static Delegate cb_provideError_Lcom_vk_sdk_api_VKError_;
#pragma warning disable 0169
		static Delegate GetProvideError_Lcom_vk_sdk_api_VKError_Handler ()
		{
			if (cb_provideError_Lcom_vk_sdk_api_VKError_ == null)
				cb_provideError_Lcom_vk_sdk_api_VKError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ProvideError_Lcom_vk_sdk_api_VKError_);
			return cb_provideError_Lcom_vk_sdk_api_VKError_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for provideError: wraps the Java error reference and forwards it to the
		/// managed ProvideError.
		/// </summary>
		static void n_ProvideError_Lcom_vk_sdk_api_VKError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			VKBatchRequest __this = GetObject<VKBatchRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			VKError error = GetObject<VKError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.ProvideError (error);
		}

		static IntPtr id_provideError_Lcom_vk_sdk_api_VKError_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/method[@name='provideError' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
		[Register ("provideError", "(Lcom/vk/sdk/api/VKError;)V", "GetProvideError_Lcom_vk_sdk_api_VKError_Handler")]
		protected virtual unsafe void ProvideError (VKError error)
		{
			if (id_provideError_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
				id_provideError_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID (class_ref, "provideError", "(Lcom/vk/sdk/api/VKError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_provideError_Lcom_vk_sdk_api_VKError_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "provideError", "(Lcom/vk/sdk/api/VKError;)V"), __args);
		}
		
		static Delegate cb_provideResponse_Lcom_vk_sdk_api_VKResponse_;
#pragma warning disable 0169
		static Delegate GetProvideResponse_Lcom_vk_sdk_api_VKResponse_Handler ()
		{
			if (cb_provideResponse_Lcom_vk_sdk_api_VKResponse_ == null)
				cb_provideResponse_Lcom_vk_sdk_api_VKResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ProvideResponse_Lcom_vk_sdk_api_VKResponse_);
			return cb_provideResponse_Lcom_vk_sdk_api_VKResponse_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-side entry for provideResponse: wraps the Java response reference and forwards it
		/// to the managed ProvideResponse.
		/// </summary>
		static void n_ProvideResponse_Lcom_vk_sdk_api_VKResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			VKBatchRequest __this = GetObject<VKBatchRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			VKResponse response = GetObject<VKResponse> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.ProvideResponse (response);
		}

		static IntPtr id_provideResponse_Lcom_vk_sdk_api_VKResponse_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest']/method[@name='provideResponse' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKResponse']]"
		[Register ("provideResponse", "(Lcom/vk/sdk/api/VKResponse;)V", "GetProvideResponse_Lcom_vk_sdk_api_VKResponse_Handler")]
		protected virtual unsafe void ProvideResponse (VKResponse response)
		{
			if (id_provideResponse_Lcom_vk_sdk_api_VKResponse_ == IntPtr.Zero)
				id_provideResponse_Lcom_vk_sdk_api_VKResponse_ = JNIEnv.GetMethodID (class_ref, "provideResponse", "(Lcom/vk/sdk/api/VKResponse;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (response);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_provideResponse_Lcom_vk_sdk_api_VKResponse_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "provideResponse", "(Lcom/vk/sdk/api/VKResponse;)V"), __args);
		}


		/// <summary>
		/// Abstract binding of the Java callback interface of the batch; subclass it and override
		/// OnComplete and OnError to receive results.
		/// </summary>
		[Register ("com/vk/sdk/api/VKBatchRequest$VKBatchRequestListener", DoNotGenerateAcw=true)]
		public abstract class VKBatchRequestListener : Java.Lang.Object {
			
			internal static IntPtr java_class_handle;
			
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/vk/sdk/api/VKBatchRequest$VKBatchRequestListener", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override Type ThresholdType {
				get { return typeof (VKBatchRequest.VKBatchRequestListener); }
			}
			
			/// <summary>
			/// Wraps an existing Java listener reference without creating a new Java object.
			/// </summary>
			protected VKBatchRequestListener (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest.VKBatchRequestListener']/constructor[@name='VKBatchRequest.VKBatchRequestListener' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public VKBatchRequestListener ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java peer is already attached, as when the object is made
				// from the Java side.
				if (Handle != IntPtr.Zero)
					return;
				// A managed subclass, such as ActionBatchRequestListener, gets a Java instance of
				// its own peer type, so Java's onComplete and onError reach its overrides.
				if (GetType () != typeof (VKBatchRequestListener)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
			static Delegate cb_onComplete_arrayLcom_vk_sdk_api_VKResponse_;
#pragma warning disable 0169
			static Delegate GetOnComplete_arrayLcom_vk_sdk_api_VKResponse_Handler ()
			{
				if (cb_onComplete_arrayLcom_vk_sdk_api_VKResponse_ == null)
					cb_onComplete_arrayLcom_vk_sdk_api_VKResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnComplete_arrayLcom_vk_sdk_api_VKResponse_);
				return cb_onComplete_arrayLcom_vk_sdk_api_VKResponse_;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java-side entry for onComplete: converts the Java response array to a managed
			/// VKResponse array, calls the override, then writes any element changes back into the
			/// Java array.
			/// </summary>
			static void n_OnComplete_arrayLcom_vk_sdk_api_VKResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responses)
			{
				VKBatchRequest.VKBatchRequestListener __this = GetObject<VKBatchRequest.VKBatchRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				VKResponse[] responses = (VKResponse[]) JNIEnv.GetArray (native_responses, JniHandleOwnership.DoNotTransfer, typeof (VKResponse));
				__this.OnComplete (responses);
				if (responses != null)
					JNIEnv.CopyArray (responses, native_responses);
			}

			static IntPtr id_onComplete_arrayLcom_vk_sdk_api_VKResponse_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest.VKBatchRequestListener']/method[@name='onComplete' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKResponse[]']]"
			[Register ("onComplete", "([Lcom/vk/sdk/api/VKResponse;)V", "GetOnComplete_arrayLcom_vk_sdk_api_VKResponse_Handler")]
			public virtual unsafe void OnComplete (VKResponse[] responses)
			{
				if (id_onComplete_arrayLcom_vk_sdk_api_VKResponse_ == IntPtr.Zero)
					id_onComplete_arrayLcom_vk_sdk_api_VKResponse_ = JNIEnv.GetMethodID (class_ref, "onComplete", "([Lcom/vk/sdk/api/VKResponse;)V");
				IntPtr native_responses = JNIEnv.NewArray (responses);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_responses);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onComplete_arrayLcom_vk_sdk_api_VKResponse_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onComplete", "([Lcom/vk/sdk/api/VKResponse;)V"), __args);
				} finally {
					if (responses != null) {
						JNIEnv.CopyArray (native_responses, responses);
						JNIEnv.DeleteLocalRef (native_responses);
					}
				}
			}
			
			static Delegate cb_onError_Lcom_vk_sdk_api_VKError_;
#pragma warning disable 0169
			static Delegate GetOnError_Lcom_vk_sdk_api_VKError_Handler ()
			{
				if (cb_onError_Lcom_vk_sdk_api_VKError_ == null)
					cb_onError_Lcom_vk_sdk_api_VKError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_vk_sdk_api_VKError_);
				return cb_onError_Lcom_vk_sdk_api_VKError_;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java-side entry for onError: wraps the Java error without taking ownership and calls
			/// the managed OnError.
			/// </summary>
			static void n_OnError_Lcom_vk_sdk_api_VKError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
			{
				VKBatchRequest.VKBatchRequestListener __this = GetObject<VKBatchRequest.VKBatchRequestListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				VKError error = GetObject<VKError> (native_error, JniHandleOwnership.DoNotTransfer);
				__this.OnError (error);
			}

			static IntPtr id_onError_Lcom_vk_sdk_api_VKError_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKBatchRequest.VKBatchRequestListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.VKError']]"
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

		/// <summary>
		/// Concrete wrapper for a Java listener that has no managed subclass; it lets GetObject
		/// return the abstract listener type for such references.
		/// </summary>
		[Register ("com/vk/sdk/api/VKBatchRequest$VKBatchRequestListener", DoNotGenerateAcw=true)]
		internal class VKBatchRequestListenerInvoker : VKBatchRequest.VKBatchRequestListener {
			
			public VKBatchRequestListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
			}
			
			/// <summary>
			/// Returns the invoker's own type, so GetType() equals ThresholdType and every call
			/// through an invoker uses Java virtual dispatch to the Java object's real
			/// implementation.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (VKBatchRequest.VKBatchRequestListenerInvoker); }
			}
		}

		
	}
}
