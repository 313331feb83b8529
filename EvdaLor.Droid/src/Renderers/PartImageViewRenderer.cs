/*
 * Shows only a left-hand fraction of an image and reports taps as positions relative to the
 * control. The element's visible fraction is mapped onto the drawn image and applied as a clip
 * before the child is drawn. The view redraws whenever that fraction changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PartImageView), typeof(PartImageViewRenderer))]
namespace EvdaLor.Droid.Renderers
{
    public class PartImageViewRenderer : ImageRenderer
    {
        private PartImageView partImage;

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            partImage = e.NewElement as PartImageView;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == PartImageView.VisiblePartProperty.PropertyName) Invalidate();
        }

        protected override bool DrawChild(Canvas canvas, global::Android.Views.View child, long drawingTime)
        {
            if (partImage != null && Control.Drawable != null)
            {
                var part = partImage.VisiblePart;
                var imgRatio = (float)Control.Drawable.IntrinsicWidth / Control.Drawable.IntrinsicHeight;
                var viewRatio = (float) canvas.Width / canvas.Height;

                var bound = part;
                // When the view is wider than the image, the formula treats the image as a centred
                // band of width fitfactor. Example: a square image in a 2:1 view gives fitfactor
                // 0.5; part 0 becomes 0.25 (the left margin only), part 0.5 stays 0.5 and part 1
                // becomes 0.75.
                if (viewRatio > imgRatio)
                {
                    var fitfactor = imgRatio / viewRatio;
                    bound = (1 - fitfactor) / 2f + part * fitfactor;
                }

                using (var maskPath = new Path())
                {
                    maskPath.AddRect(0, 0,
                        (canvas.Width * bound),
                        canvas.Height,
                        Path.Direction.Ccw);

                    canvas.Save();
                    canvas.ClipPath(maskPath);
                }

            }
            return base.DrawChild(canvas, child, drawingTime);
        }

        public override bool OnTouchEvent(global::Android.Views.MotionEvent e)
        {
            var xpos = e.GetX()/Control.Width;
            var ypox = e.GetY()/Control.Height;

            // Touches outside the control produce no tap, and every touch returns true, so the
            // whole gesture stays with this view.
            if(xpos < 0 || ypox < 0 || xpos > 1 || ypox > 1) return true;

            partImage?.RaiseTap(new Xamarin.Forms.Point(xpos, ypox));
            return true;
        }
    }
}
