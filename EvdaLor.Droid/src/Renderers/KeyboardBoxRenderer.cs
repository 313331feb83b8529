/*
 * Tracks the soft keyboard for a keyboard box. While the box is in a window, it listens to global
 * layout passes and compares the visible window frame with the screen height. On each show or hide
 * transition it writes to the element how far the keyboard overlaps the box, in device-independent
 * units. The box stays almost collapsed and grows to that overlap only when the element asks for
 * it.
 */
using System;
using Android.Content;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(KeyboardBox), typeof(KeyboardBoxRenderer))]
namespace EvdaLor.Droid.Renderers
{
    public class KeyboardBoxRenderer : BoxRenderer
    {
        private bool keyboardShown;

        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);
            if (Element != null)
            {
                // A near-zero height keeps the box effectively invisible until the keyboard
                // appears.
                Element.HeightRequest = .001f;
            }
            else
            {
                UnregisterForKeyboardNotifications();
            }
        }

        // Subscribed while in a window, whose observer is the one the handler is removed from.
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            RegisterForKeyboardNotifications();
        }

        protected override void OnDetachedFromWindow()
        {
            UnregisterForKeyboardNotifications();
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnregisterForKeyboardNotifications();
            }
            base.Dispose(disposing);
        }

        private void RegisterForKeyboardNotifications()
        {
            ViewTreeObserver.GlobalLayout += OnGlobalLayout;
        }

        private void OnGlobalLayout(object sender, EventArgs eventArgs)
        {
            if(Element == null)
                return;

            var r = new Android.Graphics.Rect();
            var loc = new int[2];
            var displayMetrics = new Android.Util.DisplayMetrics();
            GetWindowVisibleDisplayFrame(r);
            GetLocationInWindow(loc);
            ((Android.App.Activity)Context).WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

            // Relational operators bind before ^, so this is true only when the detected state
            // (visible bottom above the screen bottom) differs from the stored one; repeated
            // layouts in the same state do nothing.
            if (displayMetrics.HeightPixels > r.Bottom ^ keyboardShown)
            {

                var keyboardBox = (KeyboardBox) Element;
                keyboardShown = !keyboardShown;
                // Example: box top at 1800 px, visible bottom at 1000 px and density 2 give (1800
                // - 1000) / 2 = 400; a box above the keyboard gives a negative value, which is
                // clamped to .001.
                float height = keyboardShown ? Math.Max((loc[1] - r.Bottom) / displayMetrics.Density, .001f) : .001f;

                keyboardBox.Overlap = height;
                if (keyboardBox.ModifyHeight)
                {
                    Element.HeightRequest = height;
                }
            }
        }

        private void UnregisterForKeyboardNotifications()
        {
            ViewTreeObserver.GlobalLayout -= OnGlobalLayout;
        }
    }
}
