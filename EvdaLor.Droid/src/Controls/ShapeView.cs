using Android.Content;
using Android.Graphics;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace EvdaLor.Droid.Controls
{
    /// <summary>
    /// Draws an IShape inside its padding: a circle, or else a box with rounded corners, with an
    /// optional stroke. The shape is read on each draw, so changing it needs only Invalidate.
    /// </summary>
    internal class ShapeView : View
    {
        private readonly IShape shape;

        public ShapeView(IShape shape, Context context) : base(context)
        {
            this.shape = shape;
        }

        /// <summary>
        /// The shape as a settable bag; null when the view was given another IShape.
        /// </summary>
        public Shape Shape => shape as Shape;

        public static ShapeView CreateCircle(Context context, Xamarin.Forms.Color color)
        {
            return new ShapeView(new Shape { ShapeType = ShapeType.Circle, Color = color }, context);
        }

        protected override void OnDraw(Canvas canvas)
        {
            var padding = shape.Padding;
            var rect = new RectF(padding.Left.ToPixels(), padding.Top.ToPixels(),
                canvas.Width - padding.Right.ToPixels(), canvas.Height - padding.Bottom.ToPixels());

            using (var paint = new Paint(PaintFlags.AntiAlias) { Color = shape.Color.ToAndroid() })
            {
                DrawShape(canvas, rect, paint);

                if (shape.StrokeWidth > 0)
                {
                    // The stroke is drawn inside the shape, half its width in from the edge.
                    var stroke = ((double)shape.StrokeWidth).ToPixels() / 2f;
                    rect.Set(rect.Left + stroke, rect.Top + stroke, rect.Right - stroke, rect.Bottom - stroke);
                    paint.Color = shape.StrokeColor.ToAndroid();
                    paint.StrokeWidth = ((double)shape.StrokeWidth).ToPixels();
                    paint.SetStyle(Paint.Style.Stroke);
                    DrawShape(canvas, rect, paint);
                }
            }
        }

        private void DrawShape(Canvas canvas, RectF rect, Paint paint)
        {
            if (shape.ShapeType == ShapeType.Circle)
            {
                var radius = System.Math.Min(rect.Width(), rect.Height()) / 2;
                canvas.DrawCircle((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2, radius, paint);
            }
            else
            {
                var radius = ((double)shape.CornerRadius).ToPixels();
                canvas.DrawRoundRect(rect, radius, radius, paint);
            }
        }
    }
}
