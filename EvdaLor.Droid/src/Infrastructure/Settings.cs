using Android.App;
using Android.Content;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Values kept in the app's shared preferences across starts, read before the shared app is
    /// up (e.g. by SplashActivity).
    /// </summary>
    static class Settings
    {
        private const string PreferencesName = "settings";
        private const string UserIdKey = "user_id";

        /// <summary>
        /// The id of the user signed in last, as text; empty before anyone has signed in.
        /// </summary>
        public static string UserId
        {
            get { return Preferences.GetString(UserIdKey, string.Empty); }
            set { Preferences.Edit().PutString(UserIdKey, value).Apply(); }
        }

        private static ISharedPreferences Preferences
        {
            get { return Application.Context.GetSharedPreferences(PreferencesName, FileCreationMode.Private); }
        }
    }
}
