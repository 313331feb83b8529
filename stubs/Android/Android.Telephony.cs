// Stand-in for Mono.Android's Android.Telephony: TelephonyManager. This device is no phone: it has
// no device id.
namespace Android.Telephony
{
    public sealed class TelephonyManager : Java.Lang.Object
    {
        internal TelephonyManager()
        {
        }

        public string DeviceId
        {
            get { return null; }
        }
    }
}
