/*
 * Exposes the Java class com/vk/sdk/VKSdk and its nested CheckTokenResult and LoginState types to
 * .NET. Each binding member looks up its Java class and method or field ID once, caches it in a
 * static field, then calls through JNIEnv with arguments packed into a stack-allocated JValue
 * array. Local references created for strings and arrays are deleted in finally blocks, so they
 * are released even when the Java call throws. The convenience overloads at the top wrap Action
 * delegates in callback objects, or in a TaskCompletionSource, and then forward to the JNI
 * overloads further down.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using BelmeMex.API;
using BelmeMex.Payments;

namespace BelmeMex
{
	/// <summary>
	/// DoNotGenerateAcw tells the Android build that the Java class already exists, so no Java
	/// wrapper class is emitted for this type.
	/// </summary>
	[Register("com/vk/sdk/VKSdk", DoNotGenerateAcw = true)]
	public class VKSdk : Java.Lang.Object
	{
		[Register("DEBUG")]
		public const bool Debug = false;

		[Register("DEBUG_API_ERRORS")]
		public const bool DebugApiErrors = false;

		/// <summary>
		/// Holds a key name as a string, mirroring the Java constant registered as SDK_API_VERSION.
		/// </summary>
		[Register("SDK_API_VERSION")]
		public const string SdkApiVersion = "com_vk_sdk_ApiVersion";

		[Register("SDK_APP_ID")]
		public const string SdkAppId = "com_vk_sdk_AppId";

		[Register("SDK_TAG")]
		public const string SdkTag = "VK SDK";

		/// <summary>
		/// Filled in on first access of class_ref and reused by every later lookup of this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each method ID starts as IntPtr.Zero and is resolved on the first call to its member,
		/// then kept for later calls.
		/// </summary>
		static IntPtr id_getAccessToken;
		static IntPtr id_getApiVersion;
		static IntPtr id_isCustomInitialize;
		static IntPtr id_isIsPaymentsEnable;
		static IntPtr id_isLoggedIn;
		static IntPtr id_customInitialize_Landroid_content_Context_ILjava_lang_String_;
		static IntPtr id_initialize_Landroid_content_Context_;
		static IntPtr id_login_Landroid_app_Activity_arrayLjava_lang_String_;
		static IntPtr id_login_Landroid_app_Fragment_arrayLjava_lang_String_;
		static IntPtr id_logout;
		static IntPtr id_notifySdkAboutApiError_Lcom_vk_sdk_api_VKError_;
		static IntPtr id_onActivityResult_IILandroid_content_Intent_Lcom_vk_sdk_VKCallback_;
		static IntPtr id_requestUserState_Landroid_content_Context_Lcom_vk_sdk_payments_VKPaymentsCallback_;
		static IntPtr id_wakeUpSession_Landroid_content_Context_;
		static IntPtr id_wakeUpSession_Landroid_content_Context_Lcom_vk_sdk_VKCallback_;
		/// <summary>
		/// Caches the delegate returned by GetWithPaymentsHandler, so it is created only once.
		/// </summary>
		static Delegate cb_withPayments;
		static IntPtr id_withPayments;

		/// <summary>
		/// The cast to IVKCallback makes the call bind to the JNI overload further down; without
		/// it, overload resolution would pick this same method again and recurse.
		/// </summary>
		public static bool OnActivityResult(int requestCode, Result resultCode, Intent data, VKCallback<VKAccessToken> vkCallback)
		{
			return OnActivityResult(requestCode, resultCode, data, (IVKCallback)vkCallback);
		}

		/// <summary>
		/// onError may be null and is passed as is to ActionCallback, together with onResult.
		/// </summary>
		public static bool OnActivityResult(int requestCode, Result resultCode, Intent data, Action<VKAccessToken> onResult, Action<VKError> onError = null)
		{
			return OnActivityResult(requestCode, resultCode, data, new ActionCallback<VKAccessToken>(onResult, onError));
		}

		public static Task<VKAccessToken> OnActivityResultAsync(int requestCode, Result resultCode, Intent data)
		{
			// Callers of this overload get only the task; the bool from the Java onActivityResult
			// is dropped.
			bool result;
			return OnActivityResultAsync(requestCode, resultCode, data, out result);
		}

		/// <summary>
		/// The task completes only when one of the two lambdas runs: a token sets the result, and a
		/// VKError becomes a faulted task wrapping a VKException. SetResult and SetException throw
		/// if the task has already completed, so each callback object must report only once. The
		/// bool from the Java call is returned at once through result, before the task finishes.
		/// </summary>
		public static Task<VKAccessToken> OnActivityResultAsync(int requestCode, Result resultCode, Intent data, out bool result)
		{
			var tcs = new TaskCompletionSource<VKAccessToken>();
			result = OnActivityResult(requestCode, resultCode, data,
				response => tcs.SetResult(response),
				error => tcs.SetException(new VKException(error)));
			return tcs.Task;
		}

		public static void RequestUserState(Context ctx, Action<bool> onUserState)
		{
			RequestUserState(ctx, new ActionPaymentsCallback(onUserState));
		}

		/// <summary>
		/// The lambda binds to the Action&lt;bool&gt; overload above, which wraps it in an
		/// ActionPaymentsCallback. There is no error path here, so the task finishes only when that
		/// callback delivers a value.
		/// </summary>
		public static Task<bool> RequestUserStateAsync(Context ctx)
		{
			var tcs = new TaskCompletionSource<bool>();
			RequestUserState(ctx, userIsVk => tcs.SetResult(userIsVk));
			return tcs.Task;
		}

		/// <summary>
		/// The cast to IVKCallback picks the JNI overload, for the same reason as in the first
		/// OnActivityResult overload.
		/// </summary>
		public static bool WakeUpSession(Context context, VKCallback<VKSdk.LoginState> loginStateCallback)
		{
			return WakeUpSession(context, (IVKCallback)loginStateCallback);
		}

		public static bool WakeUpSession(Context context, Action<VKSdk.LoginState> onResult, Action<VKError> onError = null)
		{
			return WakeUpSession(context, new ActionCallback<VKSdk.LoginState>(onResult, onError));
		}

		/// <summary>
		/// The ref overload of FindClass stores the class reference in java_class_handle on first
		/// use and returns the cached value after that.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/vk/sdk/VKSdk", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell WithPayments whether it is running on this exact
		/// type or on a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(VKSdk); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer states who owns and
		/// releases that reference.
		/// </summary>
		protected VKSdk(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public static VKAccessToken AccessToken
		{
			[Register("getAccessToken", "()Lcom/vk/sdk/VKAccessToken;", "GetGetAccessTokenHandler")]
			get
			{
				if (id_getAccessToken == IntPtr.Zero)
					id_getAccessToken = JNIEnv.GetStaticMethodID(class_ref, "getAccessToken", "()Lcom/vk/sdk/VKAccessToken;");
				// TransferLocalRef hands the local reference returned by the call to the resulting
				// wrapper, which becomes responsible for releasing it.
				return GetObject<VKAccessToken>(JNIEnv.CallStaticObjectMethod(class_ref, id_getAccessToken), JniHandleOwnership.TransferLocalRef);
			}
		}

		public static string ApiVersion
		{
			[Register("getApiVersion", "()Ljava/lang/String;", "GetGetApiVersionHandler")]
			get
			{
				if (id_getApiVersion == IntPtr.Zero)
					id_getApiVersion = JNIEnv.GetStaticMethodID(class_ref, "getApiVersion", "()Ljava/lang/String;");
				// GetString turns the returned Java string into a .NET string and, because of
				// TransferLocalRef, also releases the local reference.
				return JNIEnv.GetString(JNIEnv.CallStaticObjectMethod(class_ref, id_getApiVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		public static bool IsCustomInitialize
		{
			[Register("isCustomInitialize", "()Z", "GetIsCustomInitializeHandler")]
			get
			{
				if (id_isCustomInitialize == IntPtr.Zero)
					id_isCustomInitialize = JNIEnv.GetStaticMethodID(class_ref, "isCustomInitialize", "()Z");
				return JNIEnv.CallStaticBooleanMethod(class_ref, id_isCustomInitialize);
			}
		}

		public static bool IsIsPaymentsEnable
		{
			[Register("isIsPaymentsEnable", "()Z", "GetIsIsPaymentsEnableHandler")]
			get
			{
				if (id_isIsPaymentsEnable == IntPtr.Zero)
					id_isIsPaymentsEnable = JNIEnv.GetStaticMethodID(class_ref, "isIsPaymentsEnable", "()Z");
				return JNIEnv.CallStaticBooleanMethod(class_ref, id_isIsPaymentsEnable);
			}
		}

		public static bool IsLoggedIn
		{
			[Register("isLoggedIn", "()Z", "GetIsLoggedInHandler")]
			get
			{
				if (id_isLoggedIn == IntPtr.Zero)
					id_isLoggedIn = JNIEnv.GetStaticMethodID(class_ref, "isLoggedIn", "()Z");
				return JNIEnv.CallStaticBooleanMethod(class_ref, id_isLoggedIn);
			}
		}

		/// <summary>
		/// The Java signature takes Context, int and String in that order, and the three JValue
		/// slots are filled in the same order.
		/// </summary>
		[Register("customInitialize", "(Landroid/content/Context;ILjava/lang/String;)Lcom/vk/sdk/VKSdk;", "")]
		public static unsafe VKSdk CustomInitialize(Context ctx, int appId, string apiVer)
		{
			if (id_customInitialize_Landroid_content_Context_ILjava_lang_String_ == IntPtr.Zero)
				id_customInitialize_Landroid_content_Context_ILjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "customInitialize", "(Landroid/content/Context;ILjava/lang/String;)Lcom/vk/sdk/VKSdk;");
			// Creates a Java string that counts as a local reference; the finally block deletes it
			// after the call returns or throws.
			IntPtr native_apiVer = JNIEnv.NewString(apiVer);
			try
			{
				JValue* __args = stackalloc JValue[3];
				__args[0] = new JValue(ctx);
				__args[1] = new JValue(appId);
				__args[2] = new JValue(native_apiVer);
				return GetObject<VKSdk>(JNIEnv.CallStaticObjectMethod(class_ref, id_customInitialize_Landroid_content_Context_ILjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_apiVer);
			}
		}

		/// <summary>
		/// ctx is already a Java object, so no temporary references are created and no finally
		/// block is needed.
		/// </summary>
		[Register("initialize", "(Landroid/content/Context;)Lcom/vk/sdk/VKSdk;", "")]
		public static unsafe VKSdk Initialize(Context ctx)
		{
			if (id_initialize_Landroid_content_Context_ == IntPtr.Zero)
				id_initialize_Landroid_content_Context_ = JNIEnv.GetStaticMethodID(class_ref, "initialize", "(Landroid/content/Context;)Lcom/vk/sdk/VKSdk;");
			JValue* __args = stackalloc JValue[1];
			__args[0] = new JValue(ctx);
			return GetObject<VKSdk>(JNIEnv.CallStaticObjectMethod(class_ref, id_initialize_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// params lets callers list scopes directly, for example Login(activity, "friends"); they
		/// are converted into a Java String[] for the call.
		/// </summary>
		[Register("login", "(Landroid/app/Activity;[Ljava/lang/String;)V", "")]
		public static unsafe void Login(Activity activity, params string[] scope)
		{
			if (id_login_Landroid_app_Activity_arrayLjava_lang_String_ == IntPtr.Zero)
				id_login_Landroid_app_Activity_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "login", "(Landroid/app/Activity;[Ljava/lang/String;)V");
			IntPtr native_scope = JNIEnv.NewArray(scope);
			try
			{
				JValue* __args = stackalloc JValue[2];
				__args[0] = new JValue(activity);
				__args[1] = new JValue(native_scope);
				JNIEnv.CallStaticVoidMethod(class_ref, id_login_Landroid_app_Activity_arrayLjava_lang_String_, __args);
			}
			finally
			{
				// After the call, any element changes the Java side made are copied back into the
				// caller's array before the local reference is deleted; this runs only when scope
				// is not null.
				if (scope != null)
				{
					JNIEnv.CopyArray(native_scope, scope);
					JNIEnv.DeleteLocalRef(native_scope);
				}
			}
		}

		/// <summary>
		/// Same steps as the Activity overload, but it starts login from a Fragment.
		/// </summary>
		[Register("login", "(Landroid/app/Fragment;[Ljava/lang/String;)V", "")]
		public static unsafe void Login(Fragment fragment, params string[] scope)
		{
			if (id_login_Landroid_app_Fragment_arrayLjava_lang_String_ == IntPtr.Zero)
				id_login_Landroid_app_Fragment_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "login", "(Landroid/app/Fragment;[Ljava/lang/String;)V");
			IntPtr native_scope = JNIEnv.NewArray(scope);
			try
			{
				JValue* __args = stackalloc JValue[2];
				__args[0] = new JValue(fragment);
				__args[1] = new JValue(native_scope);
				JNIEnv.CallStaticVoidMethod(class_ref, id_login_Landroid_app_Fragment_arrayLjava_lang_String_, __args);
			}
			finally
			{
				if (scope != null)
				{
					JNIEnv.CopyArray(native_scope, scope);
					JNIEnv.DeleteLocalRef(native_scope);
				}
			}
		}

		[Register("logout", "()V", "")]
		public static void Logout()
		{
			if (id_logout == IntPtr.Zero)
				id_logout = JNIEnv.GetStaticMethodID(class_ref, "logout", "()V");
			JNIEnv.CallStaticVoidMethod(class_ref, id_logout);
		}

		[Register("notifySdkAboutApiError", "(Lcom/vk/sdk/api/VKError;)V", "")]
		public static unsafe void NotifySdkAboutApiError(VKError apiError)
		{
			if (id_notifySdkAboutApiError_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
				id_notifySdkAboutApiError_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetStaticMethodID(class_ref, "notifySdkAboutApiError", "(Lcom/vk/sdk/api/VKError;)V");
			JValue* __args = stackalloc JValue[1];
			__args[0] = new JValue(apiError);
			JNIEnv.CallStaticVoidMethod(class_ref, id_notifySdkAboutApiError_Lcom_vk_sdk_api_VKError_, __args);
		}

		/// <summary>
		/// The Java signature takes resultCode as an int (I), so the Result enum is cast to its int
		/// value before being packed.
		/// </summary>
		[Register("onActivityResult", "(IILandroid/content/Intent;Lcom/vk/sdk/VKCallback;)Z", "")]
		public static unsafe bool OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data, IVKCallback vkCallback)
		{
			if (id_onActivityResult_IILandroid_content_Intent_Lcom_vk_sdk_VKCallback_ == IntPtr.Zero)
				id_onActivityResult_IILandroid_content_Intent_Lcom_vk_sdk_VKCallback_ = JNIEnv.GetStaticMethodID(class_ref, "onActivityResult", "(IILandroid/content/Intent;Lcom/vk/sdk/VKCallback;)Z");
			JValue* __args = stackalloc JValue[4];
			__args[0] = new JValue(requestCode);
			__args[1] = new JValue((int)resultCode);
			__args[2] = new JValue(data);
			__args[3] = new JValue(vkCallback);
			// Returns the boolean from the Java onActivityResult unchanged; the convenience
			// overloads above pass it on to their callers.
			return JNIEnv.CallStaticBooleanMethod(class_ref, id_onActivityResult_IILandroid_content_Intent_Lcom_vk_sdk_VKCallback_, __args);
		}

		/// <summary>
		/// Returns as soon as the Java call returns; the user state is delivered later through
		/// callback.
		/// </summary>
		[Register("requestUserState", "(Landroid/content/Context;Lcom/vk/sdk/payments/VKPaymentsCallback;)V", "")]
		public static unsafe void RequestUserState(Context ctx, VKPaymentsCallback callback)
		{
			if (id_requestUserState_Landroid_content_Context_Lcom_vk_sdk_payments_VKPaymentsCallback_ == IntPtr.Zero)
				id_requestUserState_Landroid_content_Context_Lcom_vk_sdk_payments_VKPaymentsCallback_ = JNIEnv.GetStaticMethodID(class_ref, "requestUserState", "(Landroid/content/Context;Lcom/vk/sdk/payments/VKPaymentsCallback;)V");
			JValue* __args = stackalloc JValue[2];
			__args[0] = new JValue(ctx);
			__args[1] = new JValue(callback);
			JNIEnv.CallStaticVoidMethod(class_ref, id_requestUserState_Landroid_content_Context_Lcom_vk_sdk_payments_VKPaymentsCallback_, __args);
		}

		/// <summary>
		/// Same as the overload below but with no login state callback, so only the returned
		/// boolean is available.
		/// </summary>
		[Register("wakeUpSession", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool WakeUpSession(Context context)
		{
			if (id_wakeUpSession_Landroid_content_Context_ == IntPtr.Zero)
				id_wakeUpSession_Landroid_content_Context_ = JNIEnv.GetStaticMethodID(class_ref, "wakeUpSession", "(Landroid/content/Context;)Z");
			JValue* __args = stackalloc JValue[1];
			__args[0] = new JValue(context);
			return JNIEnv.CallStaticBooleanMethod(class_ref, id_wakeUpSession_Landroid_content_Context_, __args);
		}

		[Register("wakeUpSession", "(Landroid/content/Context;Lcom/vk/sdk/VKCallback;)Z", "")]
		public static unsafe bool WakeUpSession(Context context, IVKCallback loginStateCallback)
		{
			if (id_wakeUpSession_Landroid_content_Context_Lcom_vk_sdk_VKCallback_ == IntPtr.Zero)
				id_wakeUpSession_Landroid_content_Context_Lcom_vk_sdk_VKCallback_ = JNIEnv.GetStaticMethodID(class_ref, "wakeUpSession", "(Landroid/content/Context;Lcom/vk/sdk/VKCallback;)Z");
			JValue* __args = stackalloc JValue[2];
			__args[0] = new JValue(context);
			__args[1] = new JValue(loginStateCallback);
			return JNIEnv.CallStaticBooleanMethod(class_ref, id_wakeUpSession_Landroid_content_Context_Lcom_vk_sdk_VKCallback_, __args);
		}

		/// <summary>
		/// Named as the connector in the Register attribute on WithPayments; the runtime calls it
		/// to get the delegate that Java uses to reach n_WithPayments. CreateDelegate wraps the
		/// method so that managed exceptions are handed back to Java instead of crossing JNI
		/// unhandled.
		/// </summary>
		static Delegate GetWithPaymentsHandler()
		{
			if (cb_withPayments == null)
				cb_withPayments = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_WithPayments));
			return cb_withPayments;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the jobject belongs to the JNI
		/// caller, and the virtual call lets a managed override of WithPayments run.
		/// </summary>
		static void n_WithPayments(IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<VKSdk>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.WithPayments();
		}

		/// <summary>
		/// Unlike the other members, this one is an instance method, so it uses GetMethodID and the
		/// object's Handle instead of a static call.
		/// </summary>
		[Register("withPayments", "()V", "GetWithPaymentsHandler")]
		public virtual void WithPayments()
		{
			if (id_withPayments == IntPtr.Zero)
				id_withPayments = JNIEnv.GetMethodID(class_ref, "withPayments", "()V");
			// On the exact type, the virtual Java call is made through the cached ID. On a managed
			// subclass, a nonvirtual call runs the Java implementation of VKSdk directly, so a
			// managed override that calls base does not come back through n_WithPayments into
			// itself.
			if (GetType() == ThresholdType)
			{
				JNIEnv.CallVoidMethod(Handle, id_withPayments);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "withPayments", "()V"));
		}

		/// <summary>
		/// Wraps the nested Java class and exposes its error, oldToken and token fields as
		/// read/write properties backed by JNI field access.
		/// </summary>
		[Register("com/vk/sdk/VKSdk$CheckTokenResult", DoNotGenerateAcw = true)]
		public class CheckTokenResult : Java.Lang.Object
		{
			/// <summary>
			/// Field IDs are resolved lazily against class_ref, the same way as the method IDs.
			/// </summary>
			static IntPtr error_jfieldId;
			static IntPtr oldToken_jfieldId;
			static IntPtr token_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_Lcom_vk_sdk_VKAccessToken_;
			static IntPtr id_ctor_Lcom_vk_sdk_VKAccessToken_Lcom_vk_sdk_VKAccessToken_;
			static IntPtr id_ctor_Lcom_vk_sdk_api_VKError_;

			[Register("error")]
			public VKError Error
			{
				get
				{
					if (error_jfieldId == IntPtr.Zero)
						error_jfieldId = JNIEnv.GetFieldID(class_ref, "error", "Lcom/vk/sdk/api/VKError;");
					return GetObject<VKError>(JNIEnv.GetObjectField(Handle, error_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				// ToLocalJniHandle creates a local reference for the value; the Java field keeps
				// its own reference once SetField stores it, so the local one is deleted in
				// finally.
				set
				{
					if (error_jfieldId == IntPtr.Zero)
						error_jfieldId = JNIEnv.GetFieldID(class_ref, "error", "Lcom/vk/sdk/api/VKError;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
					try
					{
						JNIEnv.SetField(Handle, error_jfieldId, native_value);
					}
					finally
					{
						JNIEnv.DeleteLocalRef(native_value);
					}
				}
			}

			/// <summary>
			/// Reads and writes the oldToken field with the same steps as Error.
			/// </summary>
			[Register("oldToken")]
			public VKAccessToken OldToken
			{
				get
				{
					if (oldToken_jfieldId == IntPtr.Zero)
						oldToken_jfieldId = JNIEnv.GetFieldID(class_ref, "oldToken", "Lcom/vk/sdk/VKAccessToken;");
					return GetObject<VKAccessToken>(JNIEnv.GetObjectField(Handle, oldToken_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set
				{
					if (oldToken_jfieldId == IntPtr.Zero)
						oldToken_jfieldId = JNIEnv.GetFieldID(class_ref, "oldToken", "Lcom/vk/sdk/VKAccessToken;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
					try
					{
						JNIEnv.SetField(Handle, oldToken_jfieldId, native_value);
					}
					finally
					{
						JNIEnv.DeleteLocalRef(native_value);
					}
				}
			}

			/// <summary>
			/// Reads and writes the token field with the same steps as Error.
			/// </summary>
			[Register("token")]
			public VKAccessToken Token
			{
				get
				{
					if (token_jfieldId == IntPtr.Zero)
						token_jfieldId = JNIEnv.GetFieldID(class_ref, "token", "Lcom/vk/sdk/VKAccessToken;");
					return GetObject<VKAccessToken>(JNIEnv.GetObjectField(Handle, token_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set
				{
					if (token_jfieldId == IntPtr.Zero)
						token_jfieldId = JNIEnv.GetFieldID(class_ref, "token", "Lcom/vk/sdk/VKAccessToken;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
					try
					{
						JNIEnv.SetField(Handle, token_jfieldId, native_value);
					}
					finally
					{
						JNIEnv.DeleteLocalRef(native_value);
					}
				}
			}

			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("com/vk/sdk/VKSdk$CheckTokenResult", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(CheckTokenResult); }
			}

			/// <summary>
			/// Wraps an existing Java instance instead of creating a new one.
			/// </summary>
			protected CheckTokenResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// The base call starts with no handle. The early return skips creation when Handle is
			/// already set, so a wrapper that already has a Java instance does not get a second
			/// one.
			/// </summary>
			[Register(".ctor", "(Lcom/vk/sdk/VKAccessToken;)V", "")]
			public unsafe CheckTokenResult(VKAccessToken p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue[1];
				__args[0] = new JValue(p0);
				// For a managed subclass, the instance is created from GetType() with a signature
				// string so that Java builds the subclass's own Java type. The exact type uses the
				// cached constructor ID on class_ref instead.
				if (GetType() != typeof(CheckTokenResult))
				{
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/vk/sdk/VKAccessToken;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "(Lcom/vk/sdk/VKAccessToken;)V", __args);
					return;
				}

				if (id_ctor_Lcom_vk_sdk_VKAccessToken_ == IntPtr.Zero)
					id_ctor_Lcom_vk_sdk_VKAccessToken_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/vk/sdk/VKAccessToken;)V");
				// Creation has two steps: StartCreateInstance allocates the object and SetHandle
				// binds it to this wrapper, then FinishCreateInstance runs the Java constructor
				// with the same arguments.
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_vk_sdk_VKAccessToken_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_vk_sdk_VKAccessToken_, __args);
			}

			/// <summary>
			/// Same creation steps as the one-token constructor; both tokens are passed in order to
			/// the Java constructor.
			/// </summary>
			[Register(".ctor", "(Lcom/vk/sdk/VKAccessToken;Lcom/vk/sdk/VKAccessToken;)V", "")]
			public unsafe CheckTokenResult(VKAccessToken p0, VKAccessToken p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue[2];
				__args[0] = new JValue(p0);
				__args[1] = new JValue(p1);
				if (GetType() != typeof(CheckTokenResult))
				{
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/vk/sdk/VKAccessToken;Lcom/vk/sdk/VKAccessToken;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "(Lcom/vk/sdk/VKAccessToken;Lcom/vk/sdk/VKAccessToken;)V", __args);
					return;
				}

				if (id_ctor_Lcom_vk_sdk_VKAccessToken_Lcom_vk_sdk_VKAccessToken_ == IntPtr.Zero)
					id_ctor_Lcom_vk_sdk_VKAccessToken_Lcom_vk_sdk_VKAccessToken_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/vk/sdk/VKAccessToken;Lcom/vk/sdk/VKAccessToken;)V");
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_vk_sdk_VKAccessToken_Lcom_vk_sdk_VKAccessToken_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_vk_sdk_VKAccessToken_Lcom_vk_sdk_VKAccessToken_, __args);
			}

			/// <summary>
			/// Same creation steps, but the single argument is a VKError.
			/// </summary>
			[Register(".ctor", "(Lcom/vk/sdk/api/VKError;)V", "")]
			public unsafe CheckTokenResult(VKError p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue[1];
				__args[0] = new JValue(p0);
				if (GetType() != typeof(CheckTokenResult))
				{
					SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/vk/sdk/api/VKError;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, "(Lcom/vk/sdk/api/VKError;)V", __args);
					return;
				}

				if (id_ctor_Lcom_vk_sdk_api_VKError_ == IntPtr.Zero)
					id_ctor_Lcom_vk_sdk_api_VKError_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/vk/sdk/api/VKError;)V");
				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_vk_sdk_api_VKError_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_vk_sdk_api_VKError_, __args);
			}
		}

		/// <summary>
		/// Wraps a Java enum. Each static property reads the matching static field of the Java enum
		/// and returns a wrapper around it.
		/// </summary>
		[Register("com/vk/sdk/VKSdk$LoginState", DoNotGenerateAcw = true)]
		public sealed class LoginState : Java.Lang.Enum
		{
			static IntPtr LoggedIn_jfieldId;
			static IntPtr LoggedOut_jfieldId;
			static IntPtr Pending_jfieldId;
			static IntPtr Unknown_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			[Register("LoggedIn")]
			public static LoginState LoggedIn
			{
				get
				{
					if (LoggedIn_jfieldId == IntPtr.Zero)
						LoggedIn_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LoggedIn", "Lcom/vk/sdk/VKSdk$LoginState;");
					return GetObject<LoginState>(JNIEnv.GetStaticObjectField(class_ref, LoggedIn_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("LoggedOut")]
			public static LoginState LoggedOut
			{
				get
				{
					if (LoggedOut_jfieldId == IntPtr.Zero)
						LoggedOut_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LoggedOut", "Lcom/vk/sdk/VKSdk$LoginState;");
					return GetObject<LoginState>(JNIEnv.GetStaticObjectField(class_ref, LoggedOut_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("Pending")]
			public static LoginState Pending
			{
				get
				{
					if (Pending_jfieldId == IntPtr.Zero)
						Pending_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Pending", "Lcom/vk/sdk/VKSdk$LoginState;");
					return GetObject<LoginState>(JNIEnv.GetStaticObjectField(class_ref, Pending_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("Unknown")]
			public static LoginState Unknown
			{
				get
				{
					if (Unknown_jfieldId == IntPtr.Zero)
						Unknown_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "Unknown", "Lcom/vk/sdk/VKSdk$LoginState;");
					return GetObject<LoginState>(JNIEnv.GetStaticObjectField(class_ref, Unknown_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("com/vk/sdk/VKSdk$LoginState", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(LoginState); }
			}

			/// <summary>
			/// Internal, so values come only from the static properties, ValueOf and Values.
			/// </summary>
			internal LoginState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Java's enum valueOf throws IllegalArgumentException for a name that matches no
			/// constant, and that exception reaches the caller as a managed exception. The
			/// temporary Java string is deleted in finally either way.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/vk/sdk/VKSdk$LoginState;", "")]
			public static unsafe LoginState ValueOf(string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/vk/sdk/VKSdk$LoginState;");
				IntPtr native_name = JNIEnv.NewString(name);
				try
				{
					JValue* __args = stackalloc JValue[1];
					__args[0] = new JValue(native_name);
					return GetObject<LoginState>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_name);
				}
			}

			[Register("values", "()[Lcom/vk/sdk/VKSdk$LoginState;", "")]
			public static LoginState[] Values()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/vk/sdk/VKSdk$LoginState;");
				// GetArray copies the Java array into a typed .NET array and releases the local
				// reference; the cast is needed because GetArray returns Array.
				return (LoginState[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(LoginState));
			}
		}
	}
}
