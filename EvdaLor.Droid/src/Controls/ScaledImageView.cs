/*
 * Shows one bitmap through an image matrix that the user drags with one finger and pinch-zooms
 * with two, inside a visibleSize square at the view's top-left. SetImage and SetSize both
 * recompute the zoom limits so the image fills the square, then re-centre it. Each move is applied
 * to a snapshot of the matrix taken when the gesture began, then shifted so the image edges leave
 * no gap inside the square. GetImage renders that square into a new bitmap, and GetImageAsArray
 * encodes it as PNG. The view owns its current bitmap and recycles it when it is replaced or
 * disposed.
 */
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;

namespace EvdaLor.Droid.Controls
{
    internal class ScaledImageView : ImageView
    {
        private enum Mode
        {
            None,
            Drag,
            Zoom
        }

        /// <summary>
        /// Largest zoom allowed, as a multiple of the smallest: maxScale = minScale * 10.
        /// </summary>
        private const int MaxScaleCoeff = 10;

        /// <summary>
        /// savedMatrix is the matrix as it was when the current gesture started; moves are always
        /// computed from it into matrix.
        /// </summary>
        private readonly Matrix savedMatrix = new Matrix();
        private readonly Matrix matrix = new Matrix();
        private readonly PointF start = new PointF();
        private readonly PointF mid = new PointF();

        /// <summary>
        /// Placeholder limits that are used only until UpdateBounds runs with a real bitmap.
        /// </summary>
        private float minScale = .5f;
        private float maxScale = 5.0f;
        
        /// <summary>
        /// Finger distance when the second finger went down; later distances are divided by it to
        /// get the zoom ratio.
        /// </summary>
        private float oldDist;

        private Mode mode = Mode.None;

        private Bitmap curentBitmap;
        private RectF imageRect;
        private int visibleSize;
        private int conteainerSize;

        public ScaledImageView(Context context) : base(context)
        {
            // Matrix scale type makes ImageView draw through ImageMatrix exactly as set here.
            SetScaleType(ScaleType.Matrix);
        }

        public void SetImage(Bitmap bitmap)
        {
            // Null bitmaps and bitmaps whose native handle is already gone are ignored.
            if (bitmap != null && bitmap.Handle!=IntPtr.Zero)
            {
                imageRect = new RectF(0, 0, bitmap.Width, bitmap.Height);
                UpdateBounds(bitmap.Width, bitmap.Height);
                CenterImage(bitmap.Width, bitmap.Height);
                SetImageBitmap(bitmap);
                // The old bitmap is recycled only after the new one is displayed, so the view is
                // never left showing a recycled bitmap.
                curentBitmap?.Recycle();
                curentBitmap?.Dispose();
                curentBitmap = bitmap;
            }
        }

        /// <summary>
        /// Called from the host layout on each pass; with a bitmap present, it recomputes the
        /// limits and re-centres, which discards the user's pan and zoom.
        /// </summary>
        public void SetSize(int imageSize, int containerWidth)
        {
            visibleSize = imageSize;
            conteainerSize = containerWidth;
            if (curentBitmap != null)
            {
                UpdateBounds(curentBitmap.Width, curentBitmap.Height);
                CenterImage(curentBitmap.Width, curentBitmap.Height);
            }
        }

        public byte[] GetImageAsArray()
        {
            using (var bitamp = GetImage())
            {
                using (var ms = new MemoryStream())
                {
                    // PNG is lossless, so the quality argument of 0 is ignored.
                    bitamp.Compress(Bitmap.CompressFormat.Png, 0, ms);
                    return ms.ToArray();
                }
            }
        }

        public Bitmap GetImage()
        {
            if (curentBitmap == null)
                return null;

            // Draw renders the view from its own origin, so this captures exactly the top-left
            // visibleSize square, which is the crop area.
            var result = Bitmap.CreateBitmap(visibleSize, visibleSize, Bitmap.Config.Argb8888);
            var c = new Canvas(result);
            this.Draw(c);

            return result;
        }


        public override bool OnTouchEvent(MotionEvent theEvent)
        {
            // With no bitmap, touches are consumed but nothing moves.
            if (curentBitmap == null)
                return true;

            // Mask strips the pointer-index bits so that second-finger down and up events match
            // PointerDown and PointerUp.
            switch (theEvent.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    savedMatrix.Set(matrix);
                    start.Set(theEvent.GetX(), theEvent.GetY());
                    mode = Mode.Drag;
                    break;
                case MotionEventActions.PointerDown:
                    // Zoom starts only if the fingers are more than 10 px apart, so the ratio
                    // newDist / oldDist never divides by a near-zero distance.
                    oldDist = Spacing(theEvent);
                    if (oldDist > 10f)
                    {
                        savedMatrix.Set(matrix);
                        MidPoint(mid, theEvent);
                        mode = Mode.Zoom;
                    }
                    break;
                case MotionEventActions.Up:
                // Lifting any finger ends the gesture; a finger that stays down does not drag
                // until a new Down arrives.
                case MotionEventActions.PointerUp:
                    mode = Mode.None;
                    break;
                case MotionEventActions.Move:
                    if (mode == Mode.Drag)
                    {
                        // The translation is measured from the gesture start and applied to the
                        // snapshot, so moves are absolute rather than cumulative.
                        matrix.Set(savedMatrix);
                        matrix.PostTranslate(theEvent.GetX() - start.X, theEvent.GetY() - start.Y);
                    }
                    else if (mode == Mode.Zoom)
                    {
                        var newDist = Spacing(theEvent);
                        if (newDist > 10f)
                        {
                            matrix.Set(savedMatrix);
                            // The raw ratio is clamped so the resulting scale stays between
                            // minScale and maxScale.
                            var scale = GetScaleArrangedScaleMultiplier(savedMatrix, newDist / oldDist);
                            matrix.PostScale(scale, scale, mid.X, mid.Y);
                        }
                    }
                    // Runs after every drag or zoom step, pushing the image back so that it still
                    // covers the square.
                    ApplyBounds(matrix, visibleSize);
                    break;
            }

            ImageMatrix = matrix;

            return true;
        }

        private void UpdateBounds(float bmpWidth, float bmpHeight)
        {
            if (bmpWidth <= 0 || bmpHeight <= 0)
                return;

            // The larger ratio makes the shorter side fill the square. Example: visibleSize 300
            // and a 600x400 bitmap give max(0.5, 0.75) = 0.75, a 450x300 image, and maxScale 7.5.
            minScale = Math.Max((float)visibleSize / bmpWidth, (float)visibleSize / bmpHeight);
            maxScale = minScale * MaxScaleCoeff;
        }

        private void CenterImage(float bmpWidth, float bmpHeight)
        {
            // Scale is at least containerWidth / bmpWidth, but never below minScale. Example:
            // container 400 with a 600x400 bitmap gives 0.667 against 0.75, so 0.75 is used; the
            // offsets are (300-450)/2 = -75 and 0, centring the image over the square.
            var scale = Math.Max((float)conteainerSize / bmpWidth, minScale);
            var vertWidth = bmpWidth * scale;
            var vertHeight = bmpHeight * scale;

            var offsetWidth = (visibleSize - vertWidth) / 2;
            var offsetHeight = (visibleSize - vertHeight) / 2;

            var targteRect = new RectF(offsetWidth, offsetHeight, vertWidth + offsetWidth, vertHeight + offsetHeight);

            // Uses the same factor on both axes, so the matrix scale stays uniform, which
            // GetScaleArrangedScaleMultiplier relies on when it reads only MscaleX.
            matrix.SetRectToRect(imageRect, targteRect, Matrix.ScaleToFit.Fill);
            ImageMatrix = matrix;
        }

        private void ApplyBounds(Matrix mx, float size)
        {
            var dest = new RectF();
            mx.MapRect(dest, imageRect);

            float deltaX = 0, deltaY = 0;

            // A gap at the left or top is closed by shifting the image back. When both opposite
            // edges fall inside the square, the right or bottom check runs last and wins. Example:
            // dest.Left = 20 gives deltaX = -20.
            if (dest.Left > 0)
                deltaX = -dest.Left;

            if (dest.Right < size)
                deltaX = visibleSize - dest.Right;

            if (dest.Top > 0)
                deltaY = -dest.Top;

            if (dest.Bottom < size)
                deltaY = visibleSize - dest.Bottom;

            matrix.PostTranslate(deltaX, deltaY);
        }

        /// <summary>
        /// Returns a factor relative to the snapshot's scale rather than an absolute scale.
        /// Example: scale 1, multiplier 20 and maxScale 7.5 are clamped to 7.5, so 7.5 is returned.
        /// </summary>
        private float GetScaleArrangedScaleMultiplier(Matrix mx, float multiplier)
        {
            var values = new float[9];

            mx.GetValues(values);
            var scale = values[Matrix.MscaleX];
            var newScale = scale * multiplier;
            newScale = Math.Min(newScale, maxScale);
            newScale = Math.Max(newScale, minScale);
            return newScale / scale;
        }

        /// <summary>
        /// Straight-line distance between the first two pointers.
        /// </summary>
        private static float Spacing(MotionEvent theEvent)
        {
            var floatX = theEvent.GetX(0) - theEvent.GetX(1);
            var floatY = theEvent.GetY(0) - theEvent.GetY(1);
            return FloatMath.Sqrt((floatX * floatX) + (floatY * floatY));
        }

        /// <summary>
        /// Midpoint of the first two pointers, used as the zoom pivot.
        /// </summary>
        private static void MidPoint(PointF point, MotionEvent theEvent)
        {
            var floatX = theEvent.GetX(0) + theEvent.GetX(1);
            var floatY = theEvent.GetY(0) + theEvent.GetY(1);
            point.Set(floatX / 2, floatY / 2);
        }

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && curentBitmap?.Handle != IntPtr.Zero)
            {
                // The bitmap is detached from the view before it is recycled, so the view never
                // draws a recycled bitmap.
                SetImageBitmap(null);
                curentBitmap?.Recycle();
                curentBitmap?.Dispose();
                curentBitmap = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
