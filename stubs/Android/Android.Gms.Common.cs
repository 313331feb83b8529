// Stand-in for Google Play Services' Android.Gms.Common (Xamarin.GooglePlayServices.Base):
// GoogleApiAvailability and ConnectionResult. Play Services are not on this device: the check
// answers ServiceMissing, an error the user could resolve by installing them.
using Android.Content;

namespace Android.Gms.Common
{
    public sealed class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;

        private ConnectionResult()
        {
        }
    }

    public sealed class GoogleApiAvailability : Java.Lang.Object
    {
        private GoogleApiAvailability()
        {
        }

        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context)
        {
            return ConnectionResult.ServiceMissing;
        }

        public bool IsUserResolvableError(int errorCode)
        {
            return errorCode == ConnectionResult.ServiceMissing;
        }
    }
}
