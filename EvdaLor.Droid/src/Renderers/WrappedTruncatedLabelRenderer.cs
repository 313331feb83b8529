/*
 * Renders a label that wraps over several lines and ends with an ellipsis. Text, font file, size
 * and line limit are applied when an element is attached and when the text, font, colour or
 * renderer property changes. They are applied again after each layout that changed the view once
 * it has a width, so a limit taken from the height uses the laid-out size.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Java.IO;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WrappedTruncatedLabel), typeof(EvdaLor.Droid.Renderers.WrappedTruncatedLabelRenderer))]
namespace EvdaLor.Droid.Renderers
{
    public class WrappedTruncatedLabelRenderer : LabelRenderer
    {
        private Typeface typeface;

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            UpdateText(Element?.Text);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                UpdateText(Element.Text);
            } 
            else if (e.PropertyName == Label.FontSizeProperty.PropertyName ||
                     e.PropertyName == Label.FontFamilyProperty.PropertyName ||
                     e.PropertyName == Label.TextColorProperty.PropertyName)
            {
                UpdateText();
            }
            else if (e.PropertyName == "Renderer")
            {
                UpdateText(Element?.Text);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // Runs only after a real layout change with a positive width, so the line count can be
            // derived from measured dimensions.
            if (changed && Control.Width > 0)
            {
                UpdateText();
            }
        }

        private void UpdateText(string text = null)
        {
            if (Control == null || Element == null)
                return;

            SetFontFamily(Element.FontFamily);
            
            if (text != null)
            {
                Control.Text = text;
            }
            if (Element.FontSize > 0)
            {
                Control.SetTextSize(ComplexUnitType.Sp, (float)Element.FontSize);
            }

            var lines = ((WrappedTruncatedLabel) Element).MaxLines;
            // Without a positive MaxLines, the limit is as many whole lines as fit the height: 200
            // px with 48 px lines gives 200 / 48 = 4.
            Control.SetMaxLines(lines > 0 ? lines : (Control.Height/Control.LineHeight));

            Control.Ellipsize = TextUtils.TruncateAt.End;
        }

        private void SetFontFamily(string font)
        {
            if(string.IsNullOrEmpty(font)) return;
            // Skips reloading when the cached typeface is already on the control; a name without
            // .ttf gets the extension appended before it is loaded from Fonts.
            if (typeface == Control.Typeface) return;
            if (!font.Contains(".ttf")) font += ".ttf";

            typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "Fonts/" + font);
            if (Control != null)
            {
                Control.Typeface = typeface;
            }
        }
    }
}
