// Stand-in for Google Play Services' Android.Gms.Gcm (Xamarin.GooglePlayServices.Gcm): the
// listener service that receives push messages and GoogleCloudMessaging's scope name. No push
// message comes here.
using Android.OS;

namespace Android.Gms.Gcm
{
    public abstract class GcmListenerService : Android.App.Service
    {
        public virtual void OnMessageReceived(string from, Bundle data)
        {
        }
    }

    public sealed class GoogleCloudMessaging : Java.Lang.Object
    {
        public const string InstanceIdScope = "GCM";

        private GoogleCloudMessaging()
        {
        }
    }
}
