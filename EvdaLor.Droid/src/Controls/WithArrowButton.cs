/*
 * A right-aligned, full-height button with bold text; its Text setter puts an arrow image after
 * the label.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Controls
{
    sealed class WithArrowButton : TextButton
    {
        private static readonly int IconHeight;
        private static readonly Bitmap DefaultBitmap;

        static WithArrowButton()
        {
            // The icon height scales with SubPage.Width; the bitmap is decoded once for all
            // instances and scaled to that height, keeping its aspect ratio: height 20 with a 48
            // by 64 source gives width 15.
            IconHeight = (SubPage.Width*0.022).ToPixels();

            float size = IconHeight;

            using (var bitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.ic_arrow_right2))
            {
                DefaultBitmap = Bitmap.CreateScaledBitmap(bitmap, (int) (size*bitmap.Width/bitmap.Height), IconHeight, true);
            }
        }

        public WithArrowButton(Context context) : base(context)
        {
            Gravity = GravityFlags.CenterVertical;

            SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);
            SetTextColor(Themes.DarkFontColor);
            SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
            Typeface = Themes.Bold;
            // Resolves to the hiding Text property below, so the first label also gets the arrow.
            Text = AppResources.ReadMore;

            LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.MatchParent)
            {
                Gravity = GravityFlags.Right
            };
        }

        public new string Text
        {
            get { return base.Text; }
            set
            {
                var span = new ImageSpan(Context, DefaultBitmap, SpanAlign.Baseline);

                // Two spaces are appended and the image covers the second, leaving the first as a
                // gap: "Go" becomes "Go  " with the image at index 3. value must not be null
                // because its Length is read.
                var spannable = new SpannableString(value + "  ");
                spannable.SetSpan(span, value.Length + 1, value.Length + 2, (SpanTypes) 0);
                TextFormatted = spannable;
            }
        }
    }
}
