/*
 * Spacer view that starts with zero height and grows to the height of the window area hidden below
 * the visible frame while the soft keyboard is shown. It listens to every global layout pass while
 * attached and compares the display height with the bottom of the visible frame to decide whether
 * the keyboard is up.
 */
using System;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace EvdaLor.Droid.Widgets
{
    sealed class KeyboardWidget: View
    {
        bool keyboardShown;

        public KeyboardWidget (Context context)
            : base (context)
        {
        }

        protected override void OnAttachedToWindow ()
        {
            base.OnAttachedToWindow ();

            // The parent must already have assigned LayoutParameters, or this line throws.
            LayoutParameters.Height = 0;

            ViewTreeObserver.GlobalLayout += OnGlobalLayout;
        }

        protected override void OnDetachedFromWindow ()
        {
            ViewTreeObserver.GlobalLayout -= OnGlobalLayout;

            base.OnDetachedFromWindow ();
        }

        void OnGlobalLayout (object sender, EventArgs eventArgs)
        {
			var windowVisibleDisplayFrame = new Rect();
            int[] viewLocation = new int[2];
            var metrics = new DisplayMetrics();

            GetWindowVisibleDisplayFrame (windowVisibleDisplayFrame);
            GetLocationInWindow (viewLocation);
            (((Activity)Context)).WindowManager.DefaultDisplay.GetMetrics (metrics);

            // Work happens only when the shown/hidden state flips, so the RequestLayout below
            // doesn't repeat on every layout pass it triggers.
            if ((metrics.HeightPixels > windowVisibleDisplayFrame.Bottom) != keyboardShown)
            {
                keyboardShown = !keyboardShown;

                if (keyboardShown)
                {
                    // For example, view top at 1500 and visible bottom at 1100 gives 400 pixels; a
                    // view above the visible bottom clamps to 0.
                    LayoutParameters.Height = Math.Max (viewLocation [1] - windowVisibleDisplayFrame.Bottom, 0);
                }
                else
                {   
                    LayoutParameters.Height = 0;
                }

                Parent.RequestLayout ();
            }
        }
    }
}
