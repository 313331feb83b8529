/*
 * Compact cover view with a rating header inserted as its first child; rating updates go only to
 * that header.
 */
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Services;
using EvdaLor.Views.Widgets.General;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Singles
{
    class PopularCompactView : NoneHeaderCompactView
    {
        private readonly RatingInfoView ratingView;

        public PopularCompactView()
            : base(SmallCover.CoverWidth, HelfHelper.GetWidgetSize(ShelfType.Popular, true))
        {
            // The header takes the width the base constructor requested and gains extra height, so
            // a gap separates it from the cover.
            ratingView = new RatingInfoView(WidthRequest, SmallCover.HeaderHeight);
            ratingView.HeightRequest += SmallCover.HeaderSpacing;
            Children.Insert(0, ratingView);
        }

        public override void OnRatingChanged(RatingData rating)
        {
            ratingView.SetRating(rating);
        }
    }
}
