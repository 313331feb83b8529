// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): IMiniLogger, the logger the
// loader writes to.
using System;

namespace FFImageLoading.Helpers
{
    public interface IMiniLogger
    {
        void Debug(string message);

        void Error(string errorMessage);

        void Error(string errorMessage, Exception ex);
    }
}
