// Stand-in for Mono.Android's Android.Net: ConnectivityManager and NetworkInfo. The active network
// is the machine's: a Wi-Fi connection while any of its network interfaces is up (the loopback
// counts, as the servers this device talks to may be on it), none otherwise.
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

        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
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
}
