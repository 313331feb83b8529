// Stand-in for HockeyApp's Android SDK (HockeySDK.Xamarin): MetricsManager. No event is sent from
// here.
namespace HockeyApp.Metrics
{
    public static class MetricsManager
    {
        public static void TrackEvent(string eventName)
        {
        }
    }
}
