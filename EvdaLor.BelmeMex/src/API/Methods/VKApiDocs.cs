/*
 * Exposes a Java class to managed code on Android through JNI, with calls running in both
 * directions. Outgoing calls (MethodsGroup, the upload-server getters, Save and the document
 * upload request builders) take a cached Java method ID, pack any arguments into a JValue buffer,
 * call the Java method and wrap the returned object as a managed VKRequest or string. Incoming
 * calls run the other way: the runtime asks a Get...Handler for a delegate, and the matching n_
 * method wraps the Java receiver and arguments, calls the virtual managed member and returns a JNI
 * reference to the result. The class handle, method IDs and delegates are static and filled on
 * first use, so all instances share them.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API.Methods
{
	/// <summary>
	/// Binds this type to the named Java class; DoNotGenerateAcw means no Java wrapper class is
	/// emitted for it, so the registered Java class is used as is.
	/// </summary>
	[Android.Runtime.Register ("com/vk/sdk/api/methods/VKApiDocs", DoNotGenerateAcw=true)]
	public class VKApiDocs : global::BelmeMex.API.Methods.VKApiBase
	{
		/// <summary>
		/// Cached handle to the Java class; stays zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle through the ref parameter on the first read and
		/// returns the cached handle afterwards, so the class lookup happens once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vk/sdk/api/methods/VKApiDocs", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this binding and managed
		/// subclasses: each wrapper below compares GetType() with ThresholdType to choose a virtual
		/// or a non-virtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApiDocs); }
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up by the public constructor only
		/// when the exact VKApiDocs type is created.
		/// </summary>
		static IntPtr id_ctor;

		protected override System.String MethodsGroup
		{
			// Links the getter to Java getMethodsGroup and names the handler that supplies the
			// callback when Java calls it on a managed subclass.
			[Android.Runtime.Register ("getMethodsGroup", "()Ljava/lang/String;", "GetGetMethodsGroupHandler")]
			get { unchecked {
				// Resolved once and cached in id_getMethodsGroup, declared further down beside its
				// callback delegate.
				if (id_getMethodsGroup == IntPtr.Zero)
					id_getMethodsGroup = JNIEnv.GetMethodID (class_ref, "getMethodsGroup", "()Ljava/lang/String;");
				// For an exact VKApiDocs the Java method is called virtually with the cached ID.
				// For a managed subclass a virtual call could land back in the subclass override
				// and recurse, so the Java implementation on ThresholdClass is called
				// non-virtually; that branch looks up the method ID on every call instead of
				// caching it. GetString with TransferLocalRef converts the jstring and releases
				// the local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMethodsGroup), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMethodsGroup", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} }
		}


		/// <summary>
		/// GetObject wraps the returned Java object as a VKRequest and, with TransferLocalRef,
		/// takes over the local reference so it is released by the wrapper rather than left to pile
		/// up.
		/// </summary>
		[Android.Runtime.Register ("getUploadServer", "()Lcom/vk/sdk/api/VKRequest;", "GetGetUploadServerHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest GetUploadServer ()
		{
		    if (id_getUploadServer == IntPtr.Zero)
		        id_getUploadServer = JNIEnv.GetMethodID (class_ref, "getUploadServer", "()Lcom/vk/sdk/api/VKRequest;");
		    // Same virtual/non-virtual split as MethodsGroup: only an exact VKApiDocs uses the
		    // cached ID.
		    if (GetType () == ThresholdType)
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_getUploadServer), JniHandleOwnership.TransferLocalRef);
		    else
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUploadServer", "()Lcom/vk/sdk/api/VKRequest;")), JniHandleOwnership.TransferLocalRef);
		}


		/// <summary>
		/// Overload for a group id; J in the descriptor is a Java long, which matches C# long, so
		/// groupId passes through unchanged.
		/// </summary>
		[Android.Runtime.Register ("getUploadServer", "(J)Lcom/vk/sdk/api/VKRequest;", "GetGetUploadServer_JHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest GetUploadServer (long groupId)
		{
		    if (id_getUploadServer_J == IntPtr.Zero)
		        id_getUploadServer_J = JNIEnv.GetMethodID (class_ref, "getUploadServer", "(J)Lcom/vk/sdk/api/VKRequest;");
		    // One stack-allocated JValue per Java parameter, valid only during this call; the slot
		    // count and order must match the (J) descriptor.
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (groupId);
		    if (GetType () == ThresholdType)
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_getUploadServer_J, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUploadServer", "(J)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		}


		/// <summary>
		/// Wall counterpart of GetUploadServer, dispatched the same way.
		/// </summary>
		[Android.Runtime.Register ("getUploadWallServer", "()Lcom/vk/sdk/api/VKRequest;", "GetGetUploadWallServerHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest GetUploadWallServer ()
		{
		    if (id_getUploadWallServer == IntPtr.Zero)
		        id_getUploadWallServer = JNIEnv.GetMethodID (class_ref, "getUploadWallServer", "()Lcom/vk/sdk/api/VKRequest;");
		    if (GetType () == ThresholdType)
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_getUploadWallServer), JniHandleOwnership.TransferLocalRef);
		    else
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUploadWallServer", "()Lcom/vk/sdk/api/VKRequest;")), JniHandleOwnership.TransferLocalRef);
		}


		/// <summary>
		/// Wall counterpart of the group-id overload; groupId fills the single J slot.
		/// </summary>
		[Android.Runtime.Register ("getUploadWallServer", "(J)Lcom/vk/sdk/api/VKRequest;", "GetGetUploadWallServer_JHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest GetUploadWallServer (long groupId)
		{
		    if (id_getUploadWallServer_J == IntPtr.Zero)
		        id_getUploadWallServer_J = JNIEnv.GetMethodID (class_ref, "getUploadWallServer", "(J)Lcom/vk/sdk/api/VKRequest;");
		    // Stack buffer holding the one long argument for the (J) descriptor.
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (groupId);
		    if (GetType () == ThresholdType)
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_getUploadWallServer_J, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUploadWallServer", "(J)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		}


		/// <summary>
		/// Calls Java save with the given parameters object in the single argument slot.
		/// </summary>
		[Android.Runtime.Register ("save", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;", "GetSave_Lcom_vk_sdk_api_VKParameters_Handler")]
		public virtual unsafe global::BelmeMex.API.VKRequest Save (global::BelmeMex.API.VKParameters @params)
		{
		    if (id_save_Lcom_vk_sdk_api_VKParameters_ == IntPtr.Zero)
		        id_save_Lcom_vk_sdk_api_VKParameters_ = JNIEnv.GetMethodID (class_ref, "save", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;");
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (@params);
		    // The result is held in __ret and returned after the branch; behaviour matches
		    // returning directly from each branch.
		    global::BelmeMex.API.VKRequest __ret;
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_save_Lcom_vk_sdk_api_VKParameters_, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "save", "(Lcom/vk/sdk/api/VKParameters;)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}


		/// <summary>
		/// Calls Java uploadDocRequest with the file as its only argument.
		/// </summary>
		[Android.Runtime.Register ("uploadDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;", "GetUploadDocRequest_Ljava_io_File_Handler")]
		public virtual unsafe global::BelmeMex.API.VKRequest UploadDocRequest (global::Java.IO.File doc)
		{
		    if (id_uploadDocRequest_Ljava_io_File_ == IntPtr.Zero)
		        id_uploadDocRequest_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "uploadDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;");
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (doc);
		    global::BelmeMex.API.VKRequest __ret;
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_uploadDocRequest_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}


		/// <summary>
		/// Slot 0 holds the file and slot 1 the long group id, in the order of the
		/// (Ljava/io/File;J) descriptor; swapping them would send values to the wrong Java
		/// parameters.
		/// </summary>
		[Android.Runtime.Register ("uploadDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;", "GetUploadDocRequest_Ljava_io_File_JHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest UploadDocRequest (global::Java.IO.File doc, long groupId)
		{
		    if (id_uploadDocRequest_Ljava_io_File_J == IntPtr.Zero)
		        id_uploadDocRequest_Ljava_io_File_J = JNIEnv.GetMethodID (class_ref, "uploadDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;");
		    JValue* __args = stackalloc JValue [2];
		    __args [0] = new JValue (doc);
		    __args [1] = new JValue (groupId);
		    global::BelmeMex.API.VKRequest __ret;
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_uploadDocRequest_Ljava_io_File_J, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}


		/// <summary>
		/// Wall variant of UploadDocRequest taking only the file.
		/// </summary>
		[Android.Runtime.Register ("uploadWallDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;", "GetUploadWallDocRequest_Ljava_io_File_Handler")]
		public virtual unsafe global::BelmeMex.API.VKRequest UploadWallDocRequest (global::Java.IO.File doc)
		{
		    if (id_uploadWallDocRequest_Ljava_io_File_ == IntPtr.Zero)
		        id_uploadWallDocRequest_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "uploadWallDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;");
		    JValue* __args = stackalloc JValue [1];
		    __args [0] = new JValue (doc);
		    global::BelmeMex.API.VKRequest __ret;
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_uploadWallDocRequest_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadWallDocRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}


		/// <summary>
		/// Wall variant with a group id; slot order follows (Ljava/io/File;J) exactly as in
		/// UploadDocRequest.
		/// </summary>
		[Android.Runtime.Register ("uploadWallDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;", "GetUploadWallDocRequest_Ljava_io_File_JHandler")]
		public virtual unsafe global::BelmeMex.API.VKRequest UploadWallDocRequest (global::Java.IO.File doc, long groupId)
		{
		    if (id_uploadWallDocRequest_Ljava_io_File_J == IntPtr.Zero)
		        id_uploadWallDocRequest_Ljava_io_File_J = JNIEnv.GetMethodID (class_ref, "uploadWallDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;");
		    JValue* __args = stackalloc JValue [2];
		    __args [0] = new JValue (doc);
		    __args [1] = new JValue (groupId);
		    global::BelmeMex.API.VKRequest __ret;
		    if (GetType () == ThresholdType)
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallObjectMethod  (Handle, id_uploadWallDocRequest_Ljava_io_File_J, __args), JniHandleOwnership.TransferLocalRef);
		    else
		        __ret = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uploadWallDocRequest", "(Ljava/io/File;J)Lcom/vk/sdk/api/VKRequest;"), __args), JniHandleOwnership.TransferLocalRef);
		    return __ret;
		}

		/// <summary>
		/// Cached callback delegate and method ID for getMethodsGroup; keeping the delegate in a
		/// static field means it is built once and stays reachable while Java may call through it.
		/// </summary>
		static Delegate cb_getMethodsGroup;
		static IntPtr id_getMethodsGroup;
#pragma warning disable 169
		/// <summary>
		/// Reached only by the name in the Register attribute on MethodsGroup, when the runtime
		/// registers native methods for a Java subclass; warning 169 is silenced around it for that
		/// reason.
		/// </summary>
		private static Delegate GetGetMethodsGroupHandler ()
		{
			if (cb_getMethodsGroup == null)
				cb_getMethodsGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMethodsGroup);
			return cb_getMethodsGroup;
		}

		/// <summary>
		/// Java-to-managed entry point: the receiver is wrapped with DoNotTransfer because the
		/// reference belongs to the JNI caller, the virtual MethodsGroup runs so any managed
		/// override takes effect, and NewString returns a new Java string.
		/// </summary>
		static IntPtr n_GetMethodsGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MethodsGroup);
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID shared by the no-argument GetUploadServer wrapper and its
		/// callback.
		/// </summary>
		static Delegate cb_getUploadServer;
		static IntPtr id_getUploadServer;
#pragma warning disable 169
		/// <summary>
		/// Builds the callback delegate on first request and returns the same instance afterwards.
		/// </summary>
		static Delegate GetGetUploadServerHandler ()
		{
		    if (cb_getUploadServer == null)
		        cb_getUploadServer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUploadServer);
		    return cb_getUploadServer;
		}

		/// <summary>
		/// Wraps the Java receiver without taking ownership, calls the virtual GetUploadServer and
		/// returns a new local reference to the result for the Java caller.
		/// </summary>
		static IntPtr n_GetUploadServer (IntPtr jnienv, IntPtr native__this)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.GetUploadServer ());
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for the group-id overload of getUploadServer.
		/// </summary>
		static Delegate cb_getUploadServer_J;
		static IntPtr id_getUploadServer_J;
#pragma warning disable 169
		/// <summary>
		/// The Func signature adds a long for groupId, matching the (J) descriptor.
		/// </summary>
		static Delegate GetGetUploadServer_JHandler ()
		{
		    if (cb_getUploadServer_J == null)
		        cb_getUploadServer_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetUploadServer_J);
		    return cb_getUploadServer_J;
		}

		/// <summary>
		/// groupId arrives as a plain long and needs no wrapping before the managed call.
		/// </summary>
		static IntPtr n_GetUploadServer_J (IntPtr jnienv, IntPtr native__this, long groupId)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.GetUploadServer (groupId));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for the no-argument getUploadWallServer.
		/// </summary>
		static Delegate cb_getUploadWallServer;
		static IntPtr id_getUploadWallServer;
#pragma warning disable 169
		static Delegate GetGetUploadWallServerHandler ()
		{
		    if (cb_getUploadWallServer == null)
		        cb_getUploadWallServer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUploadWallServer);
		    return cb_getUploadWallServer;
		}

		/// <summary>
		/// Same callback shape as n_GetUploadServer, routed to GetUploadWallServer.
		/// </summary>
		static IntPtr n_GetUploadWallServer (IntPtr jnienv, IntPtr native__this)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.GetUploadWallServer ());
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for the group-id overload of getUploadWallServer.
		/// </summary>
		static Delegate cb_getUploadWallServer_J;
		static IntPtr id_getUploadWallServer_J;
#pragma warning disable 169
		static Delegate GetGetUploadWallServer_JHandler ()
		{
		    if (cb_getUploadWallServer_J == null)
		        cb_getUploadWallServer_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetUploadWallServer_J);
		    return cb_getUploadWallServer_J;
		}

		/// <summary>
		/// Passes groupId straight through to the managed overload.
		/// </summary>
		static IntPtr n_GetUploadWallServer_J (IntPtr jnienv, IntPtr native__this, long groupId)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.GetUploadWallServer (groupId));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for save.
		/// </summary>
		static Delegate cb_save_Lcom_vk_sdk_api_VKParameters_;
		static IntPtr id_save_Lcom_vk_sdk_api_VKParameters_;
#pragma warning disable 169
		/// <summary>
		/// The extra IntPtr in the Func carries the JNI handle of the parameters object.
		/// </summary>
		static Delegate GetSave_Lcom_vk_sdk_api_VKParameters_Handler ()
		{
		    if (cb_save_Lcom_vk_sdk_api_VKParameters_ == null)
		        cb_save_Lcom_vk_sdk_api_VKParameters_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Save_Lcom_vk_sdk_api_VKParameters_);
		    return cb_save_Lcom_vk_sdk_api_VKParameters_;
		}

		/// <summary>
		/// Both the receiver and the parameters object are wrapped with DoNotTransfer, since those
		/// references remain owned by the JNI call.
		/// </summary>
		static IntPtr n_Save_Lcom_vk_sdk_api_VKParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::BelmeMex.API.VKParameters p0 = global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKParameters> (native__params, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.Save (p0));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for the single-file uploadDocRequest.
		/// </summary>
		static Delegate cb_uploadDocRequest_Ljava_io_File_;
		static IntPtr id_uploadDocRequest_Ljava_io_File_;
#pragma warning disable 169
		static Delegate GetUploadDocRequest_Ljava_io_File_Handler ()
		{
		    if (cb_uploadDocRequest_Ljava_io_File_ == null)
		        cb_uploadDocRequest_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UploadDocRequest_Ljava_io_File_);
		    return cb_uploadDocRequest_Ljava_io_File_;
		}

		/// <summary>
		/// The file handle is wrapped as Java.IO.File before calling the managed overload, whose
		/// result is returned as a local reference.
		/// </summary>
		static IntPtr n_UploadDocRequest_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native__doc)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native__doc, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.UploadDocRequest (p0));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for uploadDocRequest with a group id.
		/// </summary>
		static Delegate cb_uploadDocRequest_Ljava_io_File_J;
		static IntPtr id_uploadDocRequest_Ljava_io_File_J;
#pragma warning disable 169
		static Delegate GetUploadDocRequest_Ljava_io_File_JHandler ()
		{
		    if (cb_uploadDocRequest_Ljava_io_File_J == null)
		        cb_uploadDocRequest_Ljava_io_File_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_UploadDocRequest_Ljava_io_File_J);
		    return cb_uploadDocRequest_Ljava_io_File_J;
		}

		/// <summary>
		/// The file is wrapped without ownership; groupId passes through as a long.
		/// </summary>
		static IntPtr n_UploadDocRequest_Ljava_io_File_J (IntPtr jnienv, IntPtr native__this, IntPtr native__doc, long groupId)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native__doc, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.UploadDocRequest (p0, groupId));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for the single-file uploadWallDocRequest.
		/// </summary>
		static Delegate cb_uploadWallDocRequest_Ljava_io_File_;
		static IntPtr id_uploadWallDocRequest_Ljava_io_File_;
#pragma warning disable 169
		static Delegate GetUploadWallDocRequest_Ljava_io_File_Handler ()
		{
		    if (cb_uploadWallDocRequest_Ljava_io_File_ == null)
		        cb_uploadWallDocRequest_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UploadWallDocRequest_Ljava_io_File_);
		    return cb_uploadWallDocRequest_Ljava_io_File_;
		}

		/// <summary>
		/// Same pattern as n_UploadDocRequest_Ljava_io_File_, routed to UploadWallDocRequest.
		/// </summary>
		static IntPtr n_UploadWallDocRequest_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native__doc)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native__doc, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.UploadWallDocRequest (p0));
		}
#pragma warning restore 169

		/// <summary>
		/// Delegate and method ID for uploadWallDocRequest with a group id.
		/// </summary>
		static Delegate cb_uploadWallDocRequest_Ljava_io_File_J;
		static IntPtr id_uploadWallDocRequest_Ljava_io_File_J;
#pragma warning disable 169
		static Delegate GetUploadWallDocRequest_Ljava_io_File_JHandler ()
		{
		    if (cb_uploadWallDocRequest_Ljava_io_File_J == null)
		        cb_uploadWallDocRequest_Ljava_io_File_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_UploadWallDocRequest_Ljava_io_File_J);
		    return cb_uploadWallDocRequest_Ljava_io_File_J;
		}

		/// <summary>
		/// Last callback: wraps receiver and file without ownership, calls the managed two-argument
		/// overload, returns a local reference.
		/// </summary>
		static IntPtr n_UploadWallDocRequest_Ljava_io_File_J (IntPtr jnienv, IntPtr native__this, IntPtr native__doc, long groupId)
		{
		    global::BelmeMex.API.Methods.VKApiDocs __this = global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native__doc, JniHandleOwnership.DoNotTransfer);
		    return JNIEnv.ToLocalJniHandle (__this.UploadWallDocRequest (p0, groupId));
		}
#pragma warning restore 169

		#pragma warning disable 1591
		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer states whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected VKApiDocs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object and pairs it with this wrapper; the base call starts with no
		/// handle.
		/// </summary>
		[Android.Runtime.Register (".ctor", "()V", "")]
		public VKApiDocs () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle may already be set during base construction, for example when the Java side
			// created the object first; returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own type so Java calls reach its
			// overrides; StartCreateInstance allocates one from GetType(), and
			// FinishCreateInstance runs its ()V constructor with an empty argument array.
			if (GetType () != typeof (VKApiDocs)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
				return;
			}

			// Exact VKApiDocs: the constructor ID is cached like the method IDs. Allocation and
			// construction are split so Handle is already set when the Java constructor runs,
			// letting any callbacks it makes find this wrapper.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
}
		#pragma warning restore 1591
	}
}
