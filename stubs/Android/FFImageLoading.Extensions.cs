// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): UnitsExtensions, pixels to dp
// and dp to pixels at the device's density (Resources.System.DisplayMetrics).
namespace FFImageLoading.Extensions
{
    public static class UnitsExtensions
    {
        public static double PixelsToDp(this int px)
        {
            return px / Android.Content.Res.Resources.System.DisplayMetrics.Density;
        }

        public static double PixelsToDp(this double px)
        {
            return px / Android.Content.Res.Resources.System.DisplayMetrics.Density;
        }

        public static int DpToPixels(this int dp)
        {
            return DpToPixels((double)dp);
        }

        public static int DpToPixels(this double dp)
        {
            return (int)System.Math.Round(dp * Android.Content.Res.Resources.System.DisplayMetrics.Density);
        }
    }
}
