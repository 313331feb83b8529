/*
 * Wraps a single view in a FrameLayout that draws a generated shadow under it. Clipping of
 * children and of padding is turned off so the shadow can paint outside the child's bounds. In
 * DrawChild the shadow is drawn in the child's coordinate space first, then the base call draws
 * the child on top of it.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;

namespace EvdaLor.Droid.Controls.Shadow
{
    internal sealed class ShadowViewContainer : FrameLayout, IShadowView
    {
        public static readonly BuildVersionCodes MaxVersion = BuildVersionCodes.KitkatWatch;
        private static PorterDuffXfermode pdMode = new PorterDuffXfermode(PorterDuff.Mode.Clear);
        private bool drawCalled;
        private Paint paint = new Paint();
        private Path cornersMask;
        private int cornerRadius;

        public ShadowViewContainer(View view, ViewGroup.LayoutParams layoutParams = null)
            : base(view.Context)
        {
            SetClipChildren(false);
            SetClipToPadding(false);
            // Without explicit layout params the child fills the container in both directions.
            AddView(view, layoutParams ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public int ShadowSize { get; set; }

        protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            if (IsManualDraw())
            {
                var shadow = ShadowGenerator.GenerateShadow(this);
                if (shadow != null)
                {
                    paint.Alpha = ShadowGenerator.Alpha;
                    Matrix matrix = child.Matrix;
                    // Saving and restoring the matrix keeps the child's translation and transform
                    // from affecting later drawing on the same canvas.
                    canvas.Save(SaveFlags.Matrix);
                    canvas.Translate(child.Left, child.Top);
                    canvas.Concat(matrix);
                    shadow.Draw(canvas, child, paint);
                    canvas.Restore();
                }
            }
            return base.DrawChild(canvas, child, drawingTime);
        }

        private bool IsManualDraw()
        {
            return true;
        }
    }
}
