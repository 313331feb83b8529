/*
 * Shows a detail shelf cell on a small cover whose rating slot holds a recommendation rating view
 * of a caller-chosen height. The rating view is filled from the widget on each widget change.
 */
using Android.Content;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets.RatingViews;
using EvdaLor.ViewModels.Widgets;
using Rectangle = Xamarin.Forms.Rectangle;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  class FriendsDetailsView : BaseShelfDetailSingleCell
  {
    readonly double ratingHeight;
    readonly RecRatingView ratingView;

    public FriendsDetailsView(Context context, double ratingHeight, bool inSubPage)
      : base(context, inSubPage)
    {
      this.ratingHeight = ratingHeight;
      ratingView = new RecRatingView(context);
    }

    public override void OnWigetChanged(SingleWidget widget)
    {
      base.OnWigetChanged(widget);
      ratingView.SetRating(widget);
    }

    protected override void AddRatingView(LinearLayout layout)
    {
      // The base adds a half-spacing gap first, so the rating view sits between two half-spacing
      // gaps, as wide as the cover and ratingHeight dp tall.
      base.AddRatingView(layout);
      ratingView.SetSize(CoverBounds.Width.ToPixels(), ratingHeight.ToPixels());
      layout.AddView(ratingView, CoverBounds.Width.ToPixels(), ratingHeight.ToPixels());
      layout.AddView(Themes.GetSpaceView(Context, Spacing / 2, false));
    }
  }
}
