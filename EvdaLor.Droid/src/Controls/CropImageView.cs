/*
 * Builds a square crop window: a zoomable image view centred in the frame, with four translucent
 * black strips covering the area around the square. On each layout pass the square is sized to
 * coeff of the frame width, and the strips are sized to fill the margins. The square size and
 * frame width are then passed to the image view so it can recompute its zoom limits and re-centre
 * the image. Setting the picture and exporting the cropped result are both handed straight to the
 * image view.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FrameLayout = Android.Widget.FrameLayout;

namespace EvdaLor.Droid.Controls
{
    internal class CropImageView : FrameLayout
    {
        /// <summary>
        /// Black with alpha 0x80, so the image stays visible, dimmed, under the strips.
        /// </summary>
        public static readonly Color FadeColor = new Color(0x00, 0x00, 0x00, 0x80);

        private readonly ScaledImageView imageView;
        private readonly View topView;
        private readonly View bottomView;
        private readonly View leftView;
        private readonly View rightView;

        private float coeff = 0.75f;

        public CropImageView(Context context) : base(context)
        {
            imageView = new ScaledImageView(context);
            leftView = new View(context);
            topView = new View(context);
            rightView = new View(context);
            bottomView = new View(context);

            leftView.SetBackgroundColor(FadeColor);
            topView.SetBackgroundColor(FadeColor);
            rightView.SetBackgroundColor(FadeColor);
            bottomView.SetBackgroundColor(FadeColor);

            // Children are not clipped to their own bounds, so the image can extend past the
            // square and show beneath the translucent strips.
            SetClipChildren(false);
            
            // Add order sets draw order: the image goes first so the four strips are drawn on top
            // of it.
            AddView(imageView);
            AddView(leftView);
            AddView(topView);
            AddView(rightView);
            AddView(bottomView);
        }

        public void SetImage(Bitmap bitmap)
        {
            imageView.SetImage(bitmap);
        }

        public byte[] GetImageAsArray()
        {
            return imageView.GetImageAsArray();
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            int viewWidth = (right - left);
            var viewHeight = (bottom - top);
            // Example: a 400x600 frame with coeff 0.75 gives a 300 px square, imageTopMargin
            // (400-300)/2 = 50 and imageBottomMargin (600-300)/2 = 150.
            var iconSize = (int)(viewWidth * coeff);

            var imageTopMargin = (viewWidth - iconSize)/2;
            var imageBottomMargin = (viewHeight - iconSize)/2;

            imageView.LayoutParameters = new LayoutParams(iconSize, iconSize, GravityFlags.Center);
            
            // Top and bottom strips span the full width and are as tall as the vertical margin.
            topView.LayoutParameters = new LayoutParams(viewWidth, imageBottomMargin,  GravityFlags.Top | GravityFlags.FillHorizontal);
            bottomView.LayoutParameters = new LayoutParams(viewWidth, imageBottomMargin,  GravityFlags.Bottom | GravityFlags.FillHorizontal);
            
            // Side strips use the horizontal margin as width and are only as tall as the square,
            // so they do not overlap the top and bottom strips.
            leftView.LayoutParameters = new LayoutParams(imageTopMargin, iconSize,  GravityFlags.Left | GravityFlags.CenterVertical);
            rightView.LayoutParameters = new LayoutParams(imageTopMargin, iconSize, GravityFlags.Right | GravityFlags.CenterVertical);

            // Runs on every layout, so the image view re-centres its bitmap, and any pan or zoom
            // is reset whenever the frame is laid out again.
            imageView.SetSize(iconSize, viewWidth);
            
            base.OnLayout(changed, left, top, right, bottom);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Any exception from disposing the image view is swallowed so the base dispose
                // still runs.
                imageView.Dispose();
            }
            catch (System.Exception)
            {
                
            }
            base.Dispose(disposing);
        }
    }
}
