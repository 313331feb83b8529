using System.Collections.Generic;
using Com.Appsflyer;
using EvdaLor.Utils;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Install and purchase attribution through the AppsFlyer SDK, which SplashActivity starts. The
    /// install's conversion data is kept as it arrives and sent to the server with the metrics.
    /// AppsFlyerLib.Instance is the SDK's Java object: where no Java runtime stands behind the
    /// binding there is none, and then nothing is tracked.
    /// </summary>
    class AppsFlyer : Java.Lang.Object, IAppsFlyer, IAppsFlyerConversionListener
    {
        private readonly MainActivity activity;
        private IDictionary<string, string> conversionData;

        public AppsFlyer(MainActivity activity)
        {
            this.activity = activity;

            AppsFlyerLib.Instance?.RegisterConversionListener(activity, this);
        }

        /// <summary>
        /// Also kept in Settings, so the next start reports the user before anyone signs in.
        /// </summary>
        public void SetUserId(int userId)
        {
            Settings.UserId = userId.ToString();
            AppsFlyerLib.Instance?.SetCustomerUserId(Settings.UserId);
        }

        /// <summary>
        /// UserId is AppsFlyer's id of this install; MetricsData the install's conversion data, null
        /// until it has arrived.
        /// </summary>
        public AppsFlyerMetrics GetMetrics()
        {
            return new AppsFlyerMetrics
            {
                UserId = AppsFlyerLib.Instance?.GetAppsFlyerUID(activity),
                MetricsData = conversionData,
            };
        }

        public void TrackPurchase(string price, string currency, string productId, string contentId)
        {
            AppsFlyerLib.Instance?.TrackEvent(activity, AFInAppEventType.Purchase, new Dictionary<string, Java.Lang.Object>
            {
                { AFInAppEventParameterName.Revenue, price },
                { AFInAppEventParameterName.Currency, currency },
                { AFInAppEventParameterName.ContentType, productId },
                { AFInAppEventParameterName.ContentId, contentId },
            });
        }

        public void OnInstallConversionDataLoaded(IDictionary<string, string> p0)
        {
            conversionData = p0;
        }

        public void OnInstallConversionFailure(string p0)
        {
            Logger.Error(p0, nameof(OnInstallConversionFailure));
        }

        public void OnAppOpenAttribution(IDictionary<string, string> p0)
        {
        }

        public void OnAttributionFailure(string p0)
        {
            Logger.Error(p0, nameof(OnAttributionFailure));
        }
    }
}
