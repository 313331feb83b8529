// Stand-in for Mono.Android's Android.Net: ConnectivityManager, NetworkInfo and Uri. The active network
// is the machine's: a Wi-Fi connection while any of its network interfaces is up (the loopback
// counts, as the servers this device talks to may be on it), none otherwise; or the one the host plays.
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public sealed class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        /// <summary>The network the host plays (its setting EVDALOR_NETWORK): "mobile" or "none"; the
        /// machine's otherwise.</summary>
        public static string StandInNetwork { get; set; }

        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                if (StandInNetwork == "none")
                    return null;
                if (StandInNetwork == "mobile")
                    return new NetworkInfo(ConnectivityType.Mobile);
                var up = NetworkInterface.GetAllNetworkInterfaces().Any(i => i.OperationalStatus == OperationalStatus.Up
                    || (i.NetworkInterfaceType == NetworkInterfaceType.Loopback && i.OperationalStatus == OperationalStatus.Unknown));
                return up ? new NetworkInfo(ConnectivityType.Wifi) : null;
            }
        }
    }

    public sealed class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type)
        {
            Type = type;
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public ConnectivityType Type { get; }
    }

    public sealed class Uri : Java.Lang.Object
    {
        private readonly string uriString;

        private Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return uriString;
        }
    }
}
