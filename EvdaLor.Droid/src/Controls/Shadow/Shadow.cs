/*
 * Draws a square shadow bitmap around a view as a nine-patch. The bitmap is cut into a 3x3 grid,
 * and each piece except the centre is stretched onto a matching grid laid around the view's
 * bounds. The constructor fixes the source cuts and the view-independent destination edges, and
 * Draw fills in the size-dependent edges on each call. Shadows compare, hash and attach by size
 * alone.
 */
using Android.Graphics;
using Android.Views;

namespace EvdaLor.Droid.Controls.Shadow
{
    internal class Shadow
    {
        private readonly Bitmap bitmap;
        private readonly int[] xDiv;
        private readonly int[] xDivDst;
        private readonly int[] yDivDst;
        private readonly int size;
        private readonly int shadowInset;
        private readonly Rect src = new Rect();
        private readonly Rect dst = new Rect();

        public Shadow(Bitmap bitmap)
        {
            this.bitmap = bitmap;
            // A width of 21 gives size 10, which leaves a one-pixel middle strip to stretch.
            size = (bitmap.Width - 1)/2;

            // The shadow overlaps the view by half its size, so with size 10 the left pieces span
            // -5 to 5.
            shadowInset = size/2;

            xDiv = new []
            {
                0, size, bitmap.Width - size, bitmap.Width
            };

            xDivDst = new []
            {
                -size + shadowInset, shadowInset,
                0,
                0
            };

            yDivDst = new []
            {
                -size + shadowInset, shadowInset,
                0,
                0
            };
        }

        public void Draw(Canvas canvas, View view, Paint paint)
        {
            // With view width 100 and size 10, these become 95 and 105.
            xDivDst[2] = view.Width - shadowInset;
            yDivDst[2] = view.Height - shadowInset;

            xDivDst[3] = view.Width + size - shadowInset;
            yDivDst[3] = view.Height + size - shadowInset;

            for (var xC = 0; xC < 3; xC++)
            {
                for (var yC = 0; yC < 3; yC++)
                {
                    // The centre piece is skipped, so the view's interior stays uncovered.
                    if (yC == 1 && xC == 1)
                        continue;

                    // Rows reuse the column cuts, so the bitmap is read as square.
                    src.Set(xDiv[xC], xDiv[yC], xDiv[xC + 1], xDiv[yC + 1]);
                    dst.Set(xDivDst[xC], yDivDst[yC], xDivDst[xC + 1], yDivDst[yC + 1]);

                    canvas.DrawBitmap(bitmap, src, dst, paint);
                }
            }
        }

        public Bitmap GetBitmap()
        {
            return bitmap;
        }

        public bool CanAttachToView(IShadowView view)
        {
            return view.ShadowSize == size;
        }

        public override bool Equals(object obj)
        {
            var shadow = obj as Shadow;
            return shadow != null && Equals(shadow);
        }

        protected bool Equals(Shadow other)
        {
            return size == other.size;
        }

        public override int GetHashCode()
        {
            return size;
        }
    }
}
