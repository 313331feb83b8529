using System;
using Android.Content;
using Android.Views;
using EvdaLor.Localization;
using Xamarin.Forms;
using View = Android.Views.View;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Unit and measure-spec helpers for native views: a double is a size in dp, an int a size in
    /// pixels. Init must run before the first conversion, or the density is taken as 1.
    /// </summary>
    static class ViewExtensions
    {
        private static float density = 1;

        /// <summary>
        /// Reads the display density once and registers the platform services that Forms'
        /// dependency service hands to the shared app (the localizer).
        /// </summary>
        public static void Init(this Context context)
        {
            density = context.Resources.DisplayMetrics.Density;

            DependencyService.Register<ILocalize, Localize>();
        }

        /// <summary>
        /// Dp to pixels, rounded to the nearest pixel; e.g. 10 dp at density 3 is 30 px.
        /// </summary>
        public static int ToPixels(this double dp)
        {
            return (int)Math.Round(dp * density);
        }

        public static int MakeMeasureSpec(this int px, MeasureSpecMode mode)
        {
            return View.MeasureSpec.MakeMeasureSpec(px, mode);
        }

        public static int MakeMeasureSpec(this double dp, MeasureSpecMode mode)
        {
            return View.MeasureSpec.MakeMeasureSpec(dp.ToPixels(), mode);
        }

        public static int GetSizeFromMeasureSpec(this int measureSpec)
        {
            return View.MeasureSpec.GetSize(measureSpec);
        }

        /// <summary>
        /// The size a measure spec offers, in dp.
        /// </summary>
        public static double GetDpFromMeasureSpec(this int measureSpec)
        {
            return measureSpec.GetSizeFromMeasureSpec() / (double)density;
        }
    }
}
