/*
 * Renders the extended label on Android by applying the element's font file, text, size and an
 * optional underline to the native text view. This happens when an element is attached and when
 * text, font or colour properties change. Both paths go through one update routine, which loads
 * the typeface from the app's Fonts asset folder and caches it in a field.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Java.IO;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtLabel), typeof(EvdaLor.Droid.Renderers.ExtLabelRenderer))]
namespace EvdaLor.Droid.Renderers
{
    public class ExtLabelRenderer : LabelRenderer
    {
        /// <summary>
        /// Last typeface loaded from assets; it is compared with the control's current typeface so
        /// the asset is not loaded again when it is already applied.
        /// </summary>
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
                // Font, size or colour changes call the update without text, so the displayed text
                // is left alone and only the styling is reapplied.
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
                Control.Text = Element.Text;
            }
            // A size of zero or less leaves the native text size as it is; positive sizes are in
            // scale-independent pixels, which follow the user's font-size setting.
            if (Element.FontSize > 0)
            {
                Control.SetTextSize(ComplexUnitType.Sp, (float)Element.FontSize);
            }
            if ((Element as ExtLabel)?.IsUnderline ?? false && Control != null)
            {
                Control.PaintFlags |= PaintFlags.UnderlineText;
            }
        }

        private void SetFontFamily(string font)
        {
            if(string.IsNullOrEmpty(font)) return;
            if (typeface == Control.Typeface) return;
            // A bare name gets the extension appended, so a family of "Title" loads
            // "Fonts/Title.ttf".
            if (!font.Contains(".ttf")) font += ".ttf";
            
            typeface = Typeface.CreateFromAsset(Forms.Context.Assets,"Fonts/" + font);
            if (Control != null)
            {
                Control.Typeface = typeface;
            }
        }

        private void RefitText()
        {
            string text = Element.Text;
            Control.SetIncludeFontPadding(false);
            if (string.IsNullOrWhiteSpace(text))
                return;

            int textWidth = Control.Width - PaddingLeft - PaddingRight;

            Control.SetTextSize(ComplexUnitType.Px, (Control.Height - Control.PaddingBottom - Control.PaddingTop) * 0.8f);

            float textTargetWidth = Control.Paint.MeasureText(text);

            if (textTargetWidth > textWidth)
            {
                float textSize = (Control.TextSize * textWidth / textTargetWidth) * 0.8f;

                if (textSize < 5f)
                {
                    textSize = 5f;
                }

                Control.SetTextSize(ComplexUnitType.Px, textSize);
            } 
        }
    }
}
