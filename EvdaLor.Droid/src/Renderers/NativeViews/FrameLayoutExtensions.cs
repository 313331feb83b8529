/*
 * Converts a Xamarin.Forms Rectangle and AbsoluteLayoutFlags into Android FrameLayout layout
 * parameters, so native views can be placed with the same bounds as a Forms absolute layout. A
 * proportional X or Y can only snap to the start, the centre or the end through gravity, and width
 * and height must be absolute.
 */
using System;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;
using AbsoluteLayoutFlags = Xamarin.Forms.AbsoluteLayoutFlags;
using Rectangle = Xamarin.Forms.Rectangle;

namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal static class FrameLayoutExtensions
    {
        public static FrameLayout.LayoutParams GetParams(this Rectangle rect, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None)
        {
            // Gravity starts empty, and each axis below ORs in one horizontal and one vertical
            // flag; the MatchParent sizes are always overwritten at the end.
            var lp = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            {
                Gravity = GravityFlags.NoGravity
            };

            if (flags.HasFlag(AbsoluteLayoutFlags.XProportional))
            {
                // Only 0, 0.5 and 1 (within 0.001) are accepted. For example, X = 0.5 gives
                // CenterHorizontal with no left margin, while X = 0.3 throws
                // NotSupportedException.
                if (Math.Abs(rect.X - 0.5) < 0.001)
                    lp.Gravity |= GravityFlags.CenterHorizontal;
                else if (Math.Abs(rect.X - 0.0) < 0.001)
                    lp.Gravity |= GravityFlags.Left;
                else if (Math.Abs(rect.X - 1.0) < 0.001)
                    lp.Gravity |= GravityFlags.Right;
                else throw new NotSupportedException();
            }
            else
            {
                // An absolute X pins the view to the left edge and offsets it by the converted X
                // as a margin.
                lp.Gravity |= GravityFlags.Left;
                lp.LeftMargin = rect.X.ToPixels();
            }

            if (flags.HasFlag(AbsoluteLayoutFlags.YProportional))
            {
                if (Math.Abs(rect.Y - 0.5) < 0.001)
                    lp.Gravity |= GravityFlags.CenterVertical;
                else if (Math.Abs(rect.Y - 0.0) < 0.001)
                    lp.Gravity |= GravityFlags.Top;
                else if (Math.Abs(rect.Y - 1.0) < 0.001)
                    lp.Gravity |= GravityFlags.Bottom;
                else throw new NotSupportedException();
            }
            else
            {
                lp.Gravity |= GravityFlags.Top;
                lp.TopMargin = rect.Y.ToPixels();
            }

            // These params cannot express a proportional width or height, so either flag throws
            // before the size is assigned.
            if (flags.HasFlag(AbsoluteLayoutFlags.WidthProportional))
                throw new NotSupportedException();
            lp.Width = rect.Width.ToPixels();

            if (flags.HasFlag(AbsoluteLayoutFlags.HeightProportional))
                throw new NotSupportedException();

            lp.Height = rect.Height.ToPixels();

            return lp;
        }
    }
}
