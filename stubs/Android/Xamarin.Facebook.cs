// Stand-in for the Facebook SDK for Android (Xamarin.Facebook.Android): the SDK's start, the callback
// manager, the callback and exception types and AccessToken, as the Android head's Facebook sign-in
// calls them. Facebook's login runs in Android's Java runtime and the Facebook app, neither of which
// is here: no one is signed in (Xamarin.Facebook.Login).
using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook
{
    public static class FacebookSdk
    {
        public static void SdkInitialize(Context applicationContext)
        {
        }
    }

    public interface ICallbackManager : IJavaObject
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create()
        {
            return new CallbackManager();
        }

        private sealed class CallbackManager : Java.Lang.Object, ICallbackManager
        {
            /// <summary>
            /// No Facebook activity answers here, so no result is Facebook's.
            /// </summary>
            public bool OnActivityResult(int requestCode, int resultCode, Intent data)
            {
                return false;
            }
        }
    }

    public interface IFacebookCallback : IJavaObject
    {
        void OnSuccess(Java.Lang.Object result);

        void OnCancel();

        void OnError(FacebookException error);
    }

    public class FacebookException : Java.Lang.Exception
    {
        public FacebookException(string message)
            : base(message)
        {
        }
    }

    public sealed class AccessToken : Java.Lang.Object
    {
        private AccessToken()
        {
        }

        public string Token { get; private set; }

        public string UserId { get; private set; }
    }
}
