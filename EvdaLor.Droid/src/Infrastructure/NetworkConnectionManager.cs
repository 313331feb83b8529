using Android.Content;
using Android.Net;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Reads the active network on every call, so the state is never stale.
    /// </summary>
    class NetworkConnectionManager : INetworkConnectionManager
    {
        private readonly MainActivity activity;

        public NetworkConnectionManager(MainActivity activity)
        {
            this.activity = activity;
        }

        public NetworkState CurrentState
        {
            get
            {
                var connectivityManager = (ConnectivityManager)activity.GetSystemService(Context.ConnectivityService);
                var networkInfo = connectivityManager.ActiveNetworkInfo;

                if (networkInfo == null || !networkInfo.IsConnected)
                {
                    return NetworkState.Disconnected;
                }

                // Anything other than Wi-Fi (mobile data, ethernet, ...) counts as the carrier.
                return networkInfo.Type == ConnectivityType.Wifi ? NetworkState.Wifi : NetworkState.Carrier;
            }
        }
    }
}
