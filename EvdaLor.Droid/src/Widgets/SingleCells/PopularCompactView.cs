/*
 * Compact shelf cell of small cover width that adds a circular rating view filling the header area
 * given by headerHeight. In each override the rating view is added, measured or laid out to
 * HeaderBounds before the base class does its own work. Each rating change reaches it after the
 * base has handled that change.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets.RatingViews;
using EvdaLor.DataModel;
using Xamarin.Forms;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal class PopularCompactView : BaseShelfSingleCell
	{
		public PopularCompactView(Context context, double headerHeight)
			: base(context, headerHeight, SmallCover.CoverWidth, isCompact: true)
		{
			ratingView = new MainRatingView(context);
			ratingView.SetTextColor(Themes.DarkFontColor, Themes.GreyFontColor);
		}

		public override void OnRatingChanged(RatingData rating)
		{
			base.OnRatingChanged(rating);
			ratingView.SetRating(rating);
		}

		protected override void AddViewsOverride()
		{
			ratingView.AddCircle();
			// The size comes from the header bounds converted to pixels.
			ratingView.SetSize(HeaderBounds.Width.ToPixels(),HeaderBounds.Height.ToPixels(), 0.6);
			AddView(ratingView);
			base.AddViewsOverride();
		}


		protected override void OnMeasureOverride(int widthMeasureSpec, int heightMeasureSpec)
		{
			ratingView.Measure(HeaderBounds);
			base.OnMeasureOverride(widthMeasureSpec, heightMeasureSpec);
		}

		protected override void OnLayoutOverride(bool changed, int l, int t, int r, int b)
		{
			ratingView.Layout(HeaderBounds);
			base.OnLayoutOverride(changed, l, t, r, b);
		}

		private readonly MainRatingView ratingView;
	}
}
