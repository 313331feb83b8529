// Stand-in for HockeyApp's Android SDK (HockeySDK.Xamarin): CrashManager. No crash report is sent
// from here.
using Android.Content;

namespace HockeyApp
{
    public static class CrashManager
    {
        public static void Register(Context context, string appId)
        {
        }
    }
}
