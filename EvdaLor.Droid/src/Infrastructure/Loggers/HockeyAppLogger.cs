/*
 * Sends each Info and Error message to HockeyApp as a tracked event through MetricsManager; Debug
 * messages and initialization do nothing.
 */
using EvdaLor.Utils;
using HockeyApp.Metrics;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure.Loggers
{
    class HockeyAppLogger : Logger.ILogger
    {
        public void Initizlize()
        {
        }

        public void Debug(string message)
        {
        }

        public void Info(string message)
        {
            MetricsManager.TrackEvent(message);
        }

        public void Error(string message)
        {
            MetricsManager.TrackEvent(message);
        }
    }
}
