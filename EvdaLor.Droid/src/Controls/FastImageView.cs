/*
 * A bare view that draws the bitmap it was last given at its top-left corner, unscaled; SetBitmap
 * stores it and invalidates so OnDraw runs again, and SetAspect has no effect.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using View = Android.Views.View;
using Aspect = Xamarin.Forms.Aspect;
namespace EvdaLor.Droid.Controls
{
    public class FastImageView : View
    {
        private Bitmap bmp;

        public FastImageView(Context context) : base(context)
        {
        }

        public void SetAspect(Aspect aspect)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (bmp != null)
            {
                canvas.DrawBitmap(bmp, 0, 0, new Paint());
            }

            base.OnDraw(canvas);
        }

        public void SetBitmap(Bitmap bitmap)
        {
            bmp = bitmap;
            this.Invalidate();
        }
    }
}
