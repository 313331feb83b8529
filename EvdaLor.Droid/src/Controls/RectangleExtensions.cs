/*
 * Converts the shared Rectangle type into an Android RectF with the same corner coordinates, for
 * use in Canvas drawing calls.
 */
using Android.Graphics;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Droid.Controls
{
    internal static class RectangleExtensions
    {
        public static RectF ToRectF(this Rectangle rectangle)
        {
            return new RectF(rectangle.X1, rectangle.Y1, rectangle.X2, rectangle.Y2);
        }
    }
}
