/*
 * Draws a soft gray shadow around a shadow view before each child is drawn, by stacking ten filled
 * rounded rectangles that grow outward from the view's edges.
 */
using Android.Content;
using Android.Graphics;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ShadowView), typeof(ShadowViewRenderer))]
namespace EvdaLor.Droid.Renderers 
{
    class ShadowViewRenderer : VisualElementRenderer<ShadowView>
    {
        #region VisualElementRenderer<ShadowView> overrides

        protected override bool DrawChild(Canvas canvas, global::Android.Views.View child, long drawingTime)
        {
            var radius = 10;
            for (var r = radius; r > 0; r--)
            {
                using (var paint = new Paint())
                {
                    // Alpha rises toward the view: r = 10 gives 255 * (1 / 10 / 10 * 2) = 5, r = 1
                    // gives 51, and the overlapping layers add up.
                    var diff = (int)(255 * ((radius - r + 1) / (float)radius / radius* 2));
                    paint.Color = Color.Argb(diff, 117, 117, 117);
                    paint.SetStyle(Paint.Style.Fill);

                    using (var rect = new RectF(-r, -r, canvas.Width + r, canvas.Height + r))
                    {
                        canvas.DrawRoundRect(rect, radius * 1.75f, radius * 1.75f, paint);
                    }
                } 
            }
            return base.DrawChild(canvas, child, drawingTime);
        }

        #endregion
    }
}
