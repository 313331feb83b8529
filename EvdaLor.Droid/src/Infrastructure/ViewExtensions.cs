using System;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using EvdaLor.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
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

        public static Thickness ToPixels(this Thickness dp)
        {
            return new Thickness(dp.Left.ToPixels(), dp.Top.ToPixels(), dp.Right.ToPixels(), dp.Bottom.ToPixels());
        }

        public static bool IsZero(this Thickness thickness)
        {
            return thickness.Left == 0 && thickness.Top == 0 && thickness.Right == 0 && thickness.Bottom == 0;
        }

        /// <summary>
        /// Measures the view to exactly the size of a rectangle given in dp.
        /// </summary>
        public static void Measure(this View view, Rectangle dp)
        {
            view.Measure(dp.Width.MakeMeasureSpec(MeasureSpecMode.Exactly), dp.Height.MakeMeasureSpec(MeasureSpecMode.Exactly));
        }

        /// <summary>
        /// Lays the view out at a rectangle given in dp.
        /// </summary>
        public static void Layout(this View view, Rectangle dp)
        {
            view.Layout(dp.Left.ToPixels(), dp.Top.ToPixels(), dp.Right.ToPixels(), dp.Bottom.ToPixels());
        }

        /// <summary>
        /// Text sizes come from the shared app's fonts, which are doubles.
        /// </summary>
        public static void SetTextSize(this TextView view, ComplexUnitType unit, double size)
        {
            view.SetTextSize(unit, (float)size);
        }

        /// <summary>
        /// Shows the refresh spinner for a while, then hides it: a pull gets visible feedback even
        /// when there is nothing to wait for.
        /// </summary>
        public static void FakeRefresh(this SwipeRefreshLayout layout, int milliseconds = 1000)
        {
            layout.Refreshing = true;
            layout.PostDelayed(() => layout.Refreshing = false, milliseconds);
        }

        public static void HideKeyboard(this Context context, View focused)
        {
            var inputManager = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(focused?.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// The element's renderer, made and attached to it on first use.
        /// </summary>
        public static IVisualElementRenderer GetOrCreateRenderer(this VisualElement element)
        {
            var renderer = Platform.GetRenderer(element);
            if (renderer == null)
            {
                renderer = Platform.CreateRenderer(element);
                Platform.SetRenderer(element, renderer);
            }

            return renderer;
        }
    }
}
