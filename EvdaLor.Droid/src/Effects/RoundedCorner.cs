/*
 * Paints the attached element's container with one drawable that combines the effect's border
 * color, the element's own background color, a border thickness and a corner radius. Attaching,
 * detaching and each tracked property change all funnel into the same rebuild method, so the
 * drawable always reflects all four values together.
 */
using System;
using System.ComponentModel;
using Android.Graphics.Drawables;
using EvdaLor.Droid;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(EvdaLor.Droid.Effects.RoundedCorner), "RoundedCorner")]

namespace EvdaLor.Droid.Effects
{
    internal class RoundedCorner: PlatformEffect
    {
        protected override void OnAttached()
        {
            UpdateBorder();
        }

        protected override void OnDetached()
        {
            try
            {
                UpdateBorder();
            }
            catch (ObjectDisposedException) {  }
        }

        /// <summary>
        /// BackgroundColor is watched because the element's background is baked into the drawable.
        /// Without this branch, a background change would not show until one of the effect's own
        /// properties changed.
        /// </summary>
        protected override void OnElementPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RoundedCornerEffect.ColorProperty.PropertyName)
            {
                UpdateBorder();
            }
            else if (e.PropertyName == RoundedCornerEffect.ThicknessProperty.PropertyName)
            {
                UpdateBorder();
            }
            else if (e.PropertyName == RoundedCornerEffect.RadiusProperty.PropertyName)
            {
                UpdateBorder();
            }
            else if (e.PropertyName == Xamarin.Forms.VisualElement.BackgroundColorProperty.PropertyName)
            {
                UpdateBorder();
            }
        }

        private void UpdateBorder()
        {
            // An ArgumentException while reading or converting the values is swallowed before
            // SetBackgroundDrawable runs, so the previous background stays in place.
            try
            {
                var container = Container;
                var borderThickness = RoundedCornerEffect.GetThickness(Element);
                var borderRadius = RoundedCornerEffect.GetRadius(Element);
                // NaN means the value was never set, so it becomes 0 pixels instead of being
                // converted.
                var borderThicknessPx = double.IsNaN(borderThickness) ? 0 : borderThickness.ToPixels();
                var radiusPx = double.IsNaN(borderRadius) ? 0 : borderRadius.ToPixels();

                var borderColor = RoundedCornerEffect.GetColor(Element).ToAndroid();
                var backColor = Element is Xamarin.Forms.VisualElement ? ((Xamarin.Forms.Color)((Xamarin.Forms.VisualElement)Element).GetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty)).ToAndroid() : Android.Graphics.Color.Transparent;

                container.SetBackgroundDrawable(UIExtensions.GetBordeDrawable(borderColor, backColor, borderThicknessPx, radiusPx));
            }
            catch (ArgumentException)
            {
            }
        }
    }
}
