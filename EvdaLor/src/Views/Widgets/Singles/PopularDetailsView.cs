/*
 * Details-style widget view that adds a restyled rating header and forwards rating updates to it.
 */
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Views.Widgets.General;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Singles
{
    class PopularDetailsView : NoneHeaderDetailsView
    {      
        /// <summary>
        /// Created as a field initializer, so it already exists when the constructor restyles it.
        /// </summary>
        private readonly RatingInfoView ratingView = new RatingInfoView(SmallCover.CoverWidth, SmallCover.HeaderHeight);
         
        public PopularDetailsView()
        {
            // Restyles the rating for this layout: no background or rounded corners, a font 1.5
            // times the extra-large size aligned to the start, and dark vote-count text.
            ratingView.RatingView.BackgroundColor = Color.Transparent;
            ratingView.RatingView.CornerRadius = 0;
            ratingView.RatingView.FontSize = Fonts.ExtraLargeFontSize * 1.5;
            ratingView.RatingView.HorizontalTextAlignment = TextAlignment.Start;
            ratingView.VotesCountView.TextColor = Themes.DarkFontColor;
            InserView(ratingView);
        }

        public override void OnRatingChanged(RatingData rating)
        {
            ratingView.SetRating(rating);
        }
    }
}
