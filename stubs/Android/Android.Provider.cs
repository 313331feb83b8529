// Stand-in for Mono.Android's Android.Provider: Settings.System, the system settings. None is set on
// this device: each reads as its default.
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        private Settings()
        {
        }

        public class System : Java.Lang.Object
        {
            public static int GetInt(ContentResolver cr, string name, int def)
            {
                return def;
            }
        }
    }
}
