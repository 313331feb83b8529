/*
 * Draws a left and a right arrow bitmap at the two horizontal edges of the view, each centred
 * vertically. The bitmaps are decoded and scaled once in the static constructor and shared by
 * every instance. OnLayout computes where the arrows go, and OnDraw paints them only after a
 * layout has set both rectangles.
 */
using Android.Content;
using Android.Graphics;
using Android.App;
using Android.Views;
using EvdaLor.Droid.Infrastructure;

namespace EvdaLor.Droid.Widgets.Shelves
{
	sealed class ArrowsWiget : View
	{
		static readonly int ArrowHeight;
		static readonly int ArrowWidth;
		static readonly Bitmap LeftArrow;
		static readonly Bitmap RightArrow;
		static readonly Paint ArrowPaint = new Paint();
		static readonly Rect ArrowRectSrc;

		Rect leftArrowRect;
		Rect rigtArrowRect;


		static ArrowsWiget()
		{
			ArrowHeight = (Const.SubPage.Width * 0.06).ToPixels();
			// The width is the height scaled by 38/42, so the arrow keeps that aspect ratio.
			ArrowWidth = (Const.SubPage.Width * 0.06 * 38d / 42d).ToPixels();
			ArrowRectSrc = new Rect(0, 0, ArrowWidth, ArrowHeight);
			using (var source = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.LeftArrow))
				LeftArrow = Bitmap.CreateScaledBitmap(source, ArrowWidth, ArrowHeight, true);
			using (var source = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.RigtArrow))
				RightArrow = Bitmap.CreateScaledBitmap(source, ArrowWidth, ArrowHeight, true);
		}

		public ArrowsWiget(Context context) : base(context)
		{
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			// Before the first layout with changed set to true, both rectangles are null and
			// nothing is drawn.
			if (leftArrowRect != null && rigtArrowRect != null)
			{
				canvas.DrawBitmap(LeftArrow, ArrowRectSrc, leftArrowRect, ArrowPaint);
				canvas.DrawBitmap(RightArrow, ArrowRectSrc, rigtArrowRect, ArrowPaint);
			}
		}


		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);
			if (changed)
			{
				var w = r - l;
				var h = b - t;

				// Both rectangles are centred vertically. For example, h = 100 and ArrowHeight =
				// 20 give top 40 and bottom 60.
				leftArrowRect = new Rect(0, (h - ArrowHeight) / 2, ArrowWidth, (h + ArrowHeight) / 2);
				rigtArrowRect = new Rect(w - ArrowWidth, (h - ArrowHeight) / 2, w, (h + ArrowHeight) / 2);
			}
		}
	}
}
