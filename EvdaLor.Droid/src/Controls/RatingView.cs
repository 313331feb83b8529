/*
 * Draws a horizontal rating bar from two bitmaps of the same shape: the left part comes from the
 * "on" image and the rest from the "off" image. SetRating turns a rating into that fraction,
 * clamps it to 0..1, stores it in visiblePart and posts a redraw. OnDraw then cuts matching slices
 * from each source bitmap and from a target area scaled to fit the view.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace EvdaLor.Droid.Controls
{
    internal class RatingView : View
    {
        /// <summary>
        /// Decoded once, when the class is first used, and shared by every instance built with the
        /// context-only constructor.
        /// </summary>
        private static readonly Bitmap StarsOnBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.StarsOn);
        private static readonly Bitmap StarsOffBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.StarsOf);

        private readonly Bitmap imageOff;
        private readonly Bitmap imageOn;
        /// <summary>
        /// Fraction of the bar shown as "on", from 0 to 1.
        /// </summary>
        private float visiblePart = 0;

        public RatingView(Context context, Bitmap imageOff, Bitmap imageOn) : base(context)
        {
            this.imageOff = imageOff;
            this.imageOn = imageOn;
        }

        public RatingView(Context context) : base(context)
        {
            imageOff = StarsOffBitmap;
            imageOn = StarsOnBitmap;
        }

        /// <summary>
        /// Set rating
        /// </summary>
        public void SetRating(float rating, float maxRating = 5)
        {
            // Example: a rating of 3.5 out of 5 gives 0.7, 7 out of 5 gives 1 and -1 gives 0.
            // PostInvalidate lets this be called from a non-UI thread.
            visiblePart = Math.Min(Math.Max(rating / maxRating, 0), 1);
            PostInvalidate();
        }

        public void SetRating(int rating, int maxRating = 5)
        {
            // The cast to float comes before the division; integer division would turn 3 out of 5
            // into 0.
            visiblePart = Math.Min(Math.Max(((float)rating) / maxRating, 0), 1);
            PostInvalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            var targetCanvasRect = new RectF(0, 0, canvas.Width, canvas.Height);
            var sourceOffRect = new RectF(0, 0, imageOff.Width, imageOff.Height);
            var sourceOnRect = new RectF(0, 0, imageOff.Width, imageOff.Height);

            // The off image covers from visiblePart to the right edge and the on image from 0 to
            // visiblePart, so with 0.6 the on stars fill the left 60 percent and the off stars the
            // right 40 percent.
            canvas.DrawBitmap(imageOff, GetSourceRect(sourceOffRect, visiblePart), GetTargetRect(targetCanvasRect, sourceOffRect, visiblePart), null);
            canvas.DrawBitmap(imageOn, GetSourceRect(sourceOnRect, 0, 1 - visiblePart), GetTargetRect(targetCanvasRect, sourceOnRect, 0, 1 - visiblePart), null);
            base.OnDraw(canvas);
        }

        private Rect GetTargetRect(RectF canvas, RectF image, float leftOffset = 0, float rigthOffset = 0)
        {
            // Taking the smaller ratio makes the image fit inside the view without stretching; a
            // 100x40 image in a 200x40 view gets scale 1, stays 100x40 and sits at the top-left
            // corner.
            var scaleXAsp = canvas.Width() / image.Width();
            var scaleYAsp = canvas.Height() / image.Height();
            var scaleTo = Math.Min(scaleXAsp, scaleYAsp);
            var imageWidth = image.Width() * scaleTo;
            var imageHeight = image.Height() * scaleTo;
            return new Rect((int)(imageWidth * leftOffset), 0, (int)(imageWidth * (1 - rigthOffset)), (int)imageHeight);
        }

        /// <summary>
        /// Cuts the same fractions out of the source bitmap, in its own pixels, so the source and
        /// target slices line up.
        /// </summary>
        private Rect GetSourceRect(RectF image, float leftOffset = 0, float rigthOffset = 0)
        {
            var imageWidth = image.Width();
            return new Rect((int)(imageWidth * leftOffset), 0, (int)(imageWidth * (1 - rigthOffset)), (int)image.Height());
        }
    }
}
