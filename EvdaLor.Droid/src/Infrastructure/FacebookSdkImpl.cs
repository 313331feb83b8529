/*
 * Runs Facebook sign-in as an awaitable call: LoginAsync starts the SDK login with read
 * permissions and waits on a TaskCompletionSource. MainActivity's activity results are passed to
 * the callback manager, and the registered LoginCallback completes that task with success or
 * failure. The SDK is initialized and the callback registered lazily, once, before the first login
 * or logout.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using EvdaLor.Utils;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure
{
	/// <summary>
	/// Facebook sign-in through the Facebook SDK: the SDK's login activity reports back through
	/// MainActivity's activity result, which the callback manager turns into a call of the callback.
	/// </summary>
	class FacebookSdkImpl : IFacebookSdk
	{
		static readonly string[] myPermissions = new [] {
			"public_profile",
			"user_friends",
		};

		private readonly MainActivity activity;
		private readonly ICallbackManager callbackManager;
		private TaskCompletionSource<SocialLoginResponse> currentTask;
		private bool initialized;

		public FacebookSdkImpl(MainActivity activity)
		{
			this.activity = activity;
			callbackManager = CallbackManagerFactory.Create();

			activity.ActivityResult += OnActivityResult;
		}

		public async Task<SocialLoginResponse> LoginAsync()
		{
			InitializeIfNeeded();
			// Only one login may be pending; a second call before the first finishes throws.
			if (currentTask != null)
			{
				throw new InvalidOperationException();
			}

			// Set before the login starts so that OnActivityResult forwards the result instead of
			// ignoring it.
			currentTask = new TaskCompletionSource<SocialLoginResponse>();
			LoginManager.Instance.LogInWithReadPermissions(activity, myPermissions);
			var response = await currentTask.Task;
			// Cleared so the next login is allowed.
			currentTask = null;

			return response;
		}

		public void ForceLogout()
		{
			InitializeIfNeeded();
			LoginManager.Instance.LogOut();
		}

		private void InitializeIfNeeded()
		{
			if (initialized)
			{
				return;
			}

			initialized = true;

			FacebookSdk.SdkInitialize(activity.ApplicationContext);
			LoginManager.Instance.RegisterCallback(callbackManager, new LoginCallback(this));
		}

		private void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// Results arriving when no login is pending are left alone.
			if (!initialized || currentTask == null)
			{
				return;
			}

			callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
		}

		private void Complete(SocialLoginResponse response)
		{
			// TrySetResult tolerates a repeated callback, and the null check tolerates a callback
			// with nothing pending.
			currentTask?.TrySetResult(response);
		}

		class LoginCallback : Java.Lang.Object, IFacebookCallback
		{
			private readonly FacebookSdkImpl owner;

			public LoginCallback(FacebookSdkImpl owner)
			{
				this.owner = owner;
			}

			public void OnSuccess(Java.Lang.Object result)
			{
				// The SDK hands back a Java object, which must be cast to LoginResult to read the
				// token and user id.
				var accessToken = result.JavaCast<LoginResult>().AccessToken;
				owner.Complete(SocialLoginResponse.Success(accessToken.Token, accessToken.UserId));
			}

			public void OnCancel()
			{
				owner.Complete(SocialLoginResponse.Failed());
			}

			public void OnError(FacebookException error)
			{
				Logger.Error(error.ToString(), "FacebookLogin");
				owner.Complete(SocialLoginResponse.Failed());
			}
		}
	}
}
