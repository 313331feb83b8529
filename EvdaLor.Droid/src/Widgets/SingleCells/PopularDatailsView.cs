/*
 * Detail shelf cell that inserts a rating view into the layout the base passes to AddRatingView,
 * after the base's own additions. The rating view is as wide as the cover and ratingHeight tall,
 * and it is followed by a gap of half the spacing. Rating changes are forwarded to it after the
 * base handles them.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets.RatingViews;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	internal class PopularDatailsView : BaseShelfDetailSingleCell
	{
		public PopularDatailsView(Context context, double ratingHeight, bool inSubPage)	: base(context, inSubPage)
		{
			this.ratingHeight = ratingHeight;
			ratingView = new MainRatingView(context);
			ratingView.SetTextColor(Themes.DarkFontColor, Themes.GreyFontColor);
		}

		public override void OnRatingChanged(RatingData rating)
		{
			base.OnRatingChanged(rating);
			ratingView.SetRating(rating);
		}

		protected override void AddRatingView(LinearLayout layout)
		{
			base.AddRatingView(layout);
			ratingView.SetSize(CoverBounds.Width.ToPixels(), ratingHeight.ToPixels());
			layout.AddView(ratingView, CoverBounds.Width.ToPixels(), ratingHeight.ToPixels());
			layout.AddView(Themes.GetSpaceView(Context, Spacing/2));
		}

		private readonly double ratingHeight;
		private readonly MainRatingView ratingView;
	}
}
