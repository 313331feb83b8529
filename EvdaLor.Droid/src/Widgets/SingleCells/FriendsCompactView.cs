/*
 * Shows a compact shelf cell with a recommendation rating view in the header area above the cover.
 * The header height passed to the base pushes the cover down by that height plus one spacing. The
 * rating view is sized, measured and laid out to HeaderBounds through the base's override hooks.
 */
using Android.Content;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets.RatingViews;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  class FriendsCompactView : BaseShelfSingleCell
  {
    readonly RecRatingView ratingView;

    public FriendsCompactView(Context context, double headerHeight)
      : base(context, headerHeight, Const.SmallCover.CoverWidth)
    {
      ratingView = new RecRatingView(context);
    }

    public override void OnWigetChanged(SingleWidget widget)
    {
      base.OnWigetChanged(widget);
      ratingView.SetRating(widget);
    }

    protected override void AddViewsOverride()
    {
      // The rating view is given the header's pixel size before it is added; the header is as wide
      // as the cover and as tall as the requested header height.
      ratingView.SetSize(HeaderBounds.Width.ToPixels(), HeaderBounds.Height.ToPixels());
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
  }
}
