// Stand-in for the Facebook SDK for Android (Xamarin.Facebook.Android): LoginManager and LoginResult.
// There is no Facebook here to sign in with: a login ends at once as cancelled, through the callback
// registered for it.
using System.Collections.Generic;
using Android.App;
using Xamarin.Facebook;

namespace Xamarin.Facebook.Login
{
    public sealed class LoginManager : Java.Lang.Object
    {
        private readonly List<IFacebookCallback> callbacks = new List<IFacebookCallback>();

        private LoginManager()
        {
        }

        public static LoginManager Instance { get; } = new LoginManager();

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            callbacks.Add(callback);
        }

        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            foreach (var callback in callbacks.ToArray())
            {
                callback.OnCancel();
            }
        }

        public void LogOut()
        {
        }
    }

    public sealed class LoginResult : Java.Lang.Object
    {
        private LoginResult()
        {
        }

        public AccessToken AccessToken { get; private set; }
    }
}
