using Android.Content;
using Android.Content.PM;
using EvdaLor.Const;
using EvdaLor.Services;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// The game app of Config.DroidGamePackageName: installed when the package manager knows it,
    /// opened by its launch intent, else its store page. Registered with Forms' dependency
    /// service, so it needs a parameterless constructor.
    /// </summary>
    internal class GameAppManager : IGameAppManager
    {
        private readonly MainActivity activity;

        public GameAppManager()
        {
            activity = MainActivity.Activity;
        }

        public bool IsInstalled
        {
            get
            {
                try
                {
                    activity.PackageManager.GetPackageInfo(Config.DroidGamePackageName, 0);
                    return true;
                }
                catch (PackageManager.NameNotFoundException)
                {
                    return false;
                }
            }
        }

        public void OpenMarket()
        {
            activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Config.DroidGamePackageName)));
        }

        public void OpenGame()
        {
            activity.StartActivity(activity.PackageManager.GetLaunchIntentForPackage(Config.DroidGamePackageName));
        }
    }
}
