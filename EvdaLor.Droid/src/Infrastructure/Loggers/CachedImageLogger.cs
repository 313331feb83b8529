/*
 * An FFImageLoading logger that discards every debug and error message, so image loader output is
 * not recorded anywhere.
 */
using System;
using FFImageLoading.Helpers;

namespace EvdaLor.Droid.Infrastructure.Loggers
{
    internal class CachedImageLogger : IMiniLogger
    {
        public void Debug(String message)
        {
        }

        public void Error(String errorMessage)
        {
        }

        public void Error(String errorMessage, Exception ex)
        {
        }
    }
}
