/*
 * Builds and caches shadow bitmaps for views that implement IShadowView. GenerateShadow returns
 * the first cached Shadow that accepts the view through CanAttachToView. Only when none accepts it
 * does it draw a new one from the view's ShadowSize and add it to the list, so the list only
 * grows. The drawing methods share one static Paint and set its style and colour again before each
 * use.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;

namespace EvdaLor.Droid.Controls.Shadow
{
    internal static class ShadowGenerator
    {
        public static readonly int Alpha = 255;    // 0 - 255
        public static readonly Color Color = new Color(0, 0, 0, Alpha);
        private static readonly Paint paint = new Paint();
        private static bool software = false;
        private static RenderScript renderScript;
        private static ScriptIntrinsicBlur blurShader;
        private static readonly RectF roundRect = new RectF();

        private static readonly List<Shadow> shadowSet = new List<Shadow>();
        /// <summary>
        /// The cast throws InvalidCastException when the view does not implement IShadowView.
        /// </summary>
        public static Shadow GenerateShadow(Android.Views.View view)
        {
            var sv = (IShadowView)view;
            foreach (var v in shadowSet)
            {
                if (v.CanAttachToView(sv))
                    return v;
            }

            var shadow = CreateNewShadow2(sv.ShadowSize);
            shadowSet.Add(shadow);
            return shadow;
        }

        /// <summary>
        /// Fills a circle with a black-to-transparent radial gradient in a square bitmap of side
        /// 2*size+1. For size 10 the bitmap is 21x21, the circle is centred at (10,10) with radius
        /// 10, and the gradient is centred one pixel further at (11,11).
        /// </summary>
        public static Shadow CreateNewShadow2(int size)
        {
            var l = 2*size + 1;
            var bitmap = Bitmap.CreateBitmap(l, l, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = Color;
            paint.SetShader(new RadialGradient(size + 1, size + 1, size, Android.Graphics.Color.Black, Android.Graphics.Color.Transparent, Shader.TileMode.Mirror));
            canvas.DrawCircle(size, size, size, paint);
            return new Shadow(bitmap);
        }

        private static void Blur(Bitmap bitmap, int radius)
        {
            // Clamps the radius to 0..25, so 40 becomes 25 and -3 becomes 0.
            radius = System.Math.Max(0, System.Math.Min(radius, 25));
            if (software)
            {
                return;
            }
            BlurRenderScript(bitmap, radius);
        }

        /// <summary>
        /// Copies the bitmap into a RenderScript allocation, blurs it into a second allocation of
        /// the same type, then writes the result back over the input bitmap.
        /// </summary>
        private static void BlurRenderScript(Bitmap bitmap, float radius)
        {
            var allocationIn = Android.Renderscripts.Allocation.CreateFromBitmap(renderScript, bitmap, Android.Renderscripts.Allocation.MipmapControl.MipmapNone, AllocationUsage.Script);
            var allocationOut = Android.Renderscripts.Allocation.CreateTyped(renderScript, allocationIn.Type);
            blurShader.SetRadius(radius);
            blurShader.SetInput(allocationIn);
            blurShader.ForEach(allocationOut);
            allocationOut.CopyTo(bitmap);
        }

        private static Shadow CreateNewShadow(int size)
        {
            var bitmapSize = 2*size + 1;
            var rectPadding = size/2;
            var bitmap = Bitmap.CreateBitmap(bitmapSize, bitmapSize, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = Color;
            roundRect.Set(rectPadding, rectPadding, bitmapSize - rectPadding, bitmapSize - rectPadding);
            canvas.DrawRoundRect(roundRect, rectPadding, rectPadding, paint);
            Blur(bitmap, size);
            return new Shadow(bitmap);
        }
    }
}
