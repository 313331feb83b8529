// Stand-in for Google Play Services' Android.Gms.Gcm.Iid: InstanceID, which hands out the push
// registration token. Play Services are not on this device: asking for a token fails as it does on
// Android without them (IOException SERVICE_NOT_AVAILABLE).
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm.Iid
{
    public sealed class InstanceID : Java.Lang.Object
    {
        private InstanceID()
        {
        }

        public static InstanceID GetInstance(Context context)
        {
            return new InstanceID();
        }

        public string GetToken(string authorizedEntity, string scope, Bundle extras)
        {
            throw new Java.IO.IOException("SERVICE_NOT_AVAILABLE");
        }
    }
}
