// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): UnitsExtensions, pixels to dp
// at the device's density (Resources.System.DisplayMetrics).
namespace FFImageLoading.Extensions
{
    public static class UnitsExtensions
    {
        public static double PixelsToDp(this int px)
        {
            return px / Android.Content.Res.Resources.System.DisplayMetrics.Density;
        }
    }
}
