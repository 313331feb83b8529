using System;
using System.ComponentModel;
using EvdaLor.Droid;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Effects;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ResolutionGroupName("EvdaLor")]
[assembly: Xamarin.Forms.ExportEffect(typeof(EvdaLor.Droid.Effects.Border), "Border")]

namespace EvdaLor.Droid.Effects
{
    /// <summary>
    /// Draws a coloured border, or a card shadow, behind the native container of an element that
    /// uses BorderEffect.
    /// </summary>
    internal class Border: PlatformEffect
    {
        private bool isAttached;

        /// <summary>
        /// The flag is set only after the first update, so property changes are ignored until the
        /// effect is fully attached.
        /// </summary>
        protected override void OnAttached()
        {
            UpdateBorder();
            UpdateShadow();

            isAttached = true;
        }

        /// <summary>
        /// The native view may already be disposed when the effect is detached; that exception is
        /// swallowed so tear-down can go on.
        /// </summary>
        protected override void OnDetached()
        {
            try
            {
                UpdateBorder();
                UpdateShadow();

                isAttached = false;
            }
            catch (ObjectDisposedException)
            {
            }
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!isAttached)
                return;

            if (e.PropertyName == BorderEffect.ColorProperty.PropertyName)
            {
                UpdateBorder();
            }
            else if (e.PropertyName == BorderEffect.ThicknessProperty.PropertyName)
            {
                UpdateBorder();
            }
            else if (e.PropertyName == BorderEffect.ShadowColorProperty.PropertyName ||
                     e.PropertyName == BorderEffect.ShadowRadiusProperty.PropertyName)
            {
                // Both shadow properties lead to the same redraw.
                UpdateShadow();
            }
        }

        private void UpdateBorder()
        {
            try
            {
                var borderThickness = BorderEffect.GetThickness(Element);

                // With zero thickness the current background is left untouched.
                if (borderThickness.IsZero())
                {
                    return;
                }

                var borderColor = BorderEffect.GetColor(Element).ToAndroid();
                var backColor = Element is Xamarin.Forms.VisualElement ? ((Xamarin.Forms.Color)((Xamarin.Forms.VisualElement)Element).GetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty)).ToAndroid() : Android.Graphics.Color.Transparent;
                // This background is replaced whenever UpdateShadow runs after it with a shadow
                // radius set, as it does in OnAttached, so with both set the shadow is the one
                // that stays.
                Container.SetBackground(UIExtensions.GetBordeDrawable(borderColor, backColor, borderThickness));
            }
            catch (ArgumentException)
            {
            }
        }

        private void UpdateShadow()
        {
            try
            {
                var shadowRadius = BorderEffect.GetShadowRadius(Element);

                // A NaN radius means no shadow was set and clears the background to transparent,
                // unless a border is drawn there. Any other value, including 0, uses the fixed
                // shadow drawable, and the radius value itself is not applied.
                if (!double.IsNaN(shadowRadius))
                {
                    Container.SetBackgroundResource(Resource.Drawable.card_shadow_effect);
                }
                else if (BorderEffect.GetThickness(Element).IsZero())
                {
                    Container.SetBackgroundColor(Android.Graphics.Color.Transparent);
                }
            }
            catch (ArgumentException)
            {
            }
        }
    }
}
