/*
 * Writes each log level to Android logcat at the matching priority, all under one fixed tag;
 * Initizlize has nothing to set up.
 */
using Android.Util;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure.Loggers
{
    class LogcatLogger : Logger.ILogger
    {
        public void Initizlize()
        {
        }

        public void Debug(string message)
        {
            Log.Debug("com.bubble.club" , message);
        }

        public void Info(string message)
        {
            Log.Info("com.bubble.club", message);
        }

        public void Error(string message)
        {
            Log.Error("com.bubble.club", message);
        }
    }
}
