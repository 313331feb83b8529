/*
 * Styles the native EditText of ExtEntry and ExtEditor. It draws a stroked rectangle background
 * and matching text in a colour chosen by the editor's state, and sets the font size and bold
 * typeface. Setup builds and returns that drawable. OnFocusChange later recolours the same
 * drawable and the text without rebuilding them, so callers must keep what Setup returns.
 */
namespace EvdaLor.Droid.Renderers
{
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Graphics.Drawables.Shapes;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using EvdaLor.Const;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using CTextEditor = global::EvdaLor.Controls.ITextEditor;
    using Themes = EvdaLor.Droid.Themes;

    internal static class TextEditorsHelper
    {
        public static ShapeDrawable Setup(this EditText native, CTextEditor platform)
        {
            // The display density turns StrokeThikness from dp into pixels.
            var scale = native.Resources.DisplayMetrics.Density;
            Android.Graphics.Color color;
            var shaper = new ShapeDrawable(new RectShape());
            // Focus takes precedence over validity, so a focused but invalid editor shows
            // ActiveColor.
            if (platform.IsFocused)
            {
                color = platform.ActiveColor.ToAndroid();
            }
            else if (platform.IsValid)
            {
                color = platform.NormalColor.ToAndroid();
            }
            else
            {
                color = platform.ErrorColor.ToAndroid();
            }

            shaper.Paint.Color = color;
            // The stroke is centred on the shape's edge and half of it falls outside the view, so
            // doubling leaves about StrokeThikness dp visible.
            shaper.Paint.StrokeWidth = platform.StrokeThikness * scale * 2;
            shaper.Paint.SetStyle(Paint.Style.Stroke);
            native.SetBackgroundDrawable(shaper);

            native.SetTextColor(color);
            native.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
            native.Typeface = Themes.Bold;
            if (platform is global::EvdaLor.Controls.ExtEntry)
            {
                native.Gravity = GravityFlags.Center;
                // Entries are centred with small padding and editors get wider side padding. Both
                // values are raw pixels and are not scaled by density.
                native.SetPadding(2, 2, 2, 2);
            }
            else
            {
                native.SetPadding(10, 2, 10, 2);
            }

            return shaper;
        }

        public static void OnFocusChange(this EditText native, CTextEditor platform, bool isFocused, ShapeDrawable drawable)
        {            
            Android.Graphics.Color color;
            if (isFocused)
            {
                color = platform.ActiveColor.ToAndroid();
            }
            else
            {
                // Once focus is lost, validity alone decides between NormalColor and ErrorColor.
                color = platform.IsValid ? platform.NormalColor.ToAndroid() : platform.ErrorColor.ToAndroid();
            }

            drawable.Paint.Color = color;
            native.SetTextColor(color);
        }
    }
}
