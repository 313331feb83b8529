/*
 * Launcher activity that runs first and is kept out of history by NoHistory. It registers the
 * current user id with the tracking library, starts tracking, installs logcat and in-memory
 * loggers, and then starts MainActivity.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Infrastructure.Loggers;
using EvdaLor.Utils;
using static EvdaLor.Utils.Logger;
using Com.Appsflyer;

namespace EvdaLor.Droid
{
    [Android.App.Activity(Label = "EvdaLor", Icon = "@drawable/icon", Theme = "@style/ThemeSplash", MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SplashActivity: Android.App.Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            AppsFlyerLib.Instance.SetCustomerUserId(Settings.UserId);
            AppsFlyerLib.Instance.StartTracking(Application, "YOUR_APPSFLYER_DEV_KEY");

            // The loggers are installed before base.OnCreate, so anything logged during the rest
            // of startup reaches both sinks.
            Logger.SetLoggers(new LogcatLogger(), new CustomStorageLogger(new InMemoryLogStorage(100)));
			
            base.OnCreate(bundle);

            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ReorderToFront);

            StartActivity(intent);
        }
    }
}
