/*
 * Draws a rating summary in an AbsoluteLayout: a round label with the rounded rating on the left,
 * a read-only star strip to its right and a vote count below the stars. Setting the bindable
 * Rating property, or calling SetRating, passes a RatingData's Rating and Count through shared
 * static converters into those three children. The parameterless constructor takes its size from
 * FullCover and then restyles the round label as transparent, larger, left-aligned white text.
 */
using System.Globalization;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    class RatingInfoView : AbsoluteLayout
    {
        public RatingInfoView():
            this(FullCover.RatingBounds.Width, FullCover.RatingBounds.Height)
        {
            RatingView.BackgroundColor = Color.Transparent;
            RatingView.CornerRadius = 0;
            RatingView.FontSize = Fonts.ExtraLargeFontSize*1.5;
            RatingView.HorizontalTextAlignment = TextAlignment.Start;
            // Widens the rating label's bounds to the height plus spacing so the larger
            // left-aligned text fits; this replaces the square bounds set by the chained
            // constructor.
            RatingView.SetValue(LayoutBoundsProperty, new Rectangle(0, 0, FullCover.RatingBounds.Height + Const.General.Spacing, FullCover.RatingBounds.Height));
            RatingView.TextColor = Themes.WhiteFontColor;
            VotesCountView.TextColor = Themes.WhiteFontColor;
        }

        public readonly ExtLabel VotesCountView = new ExtLabel
        {
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            TextColor = Themes.GreyFontColor,
            FontSize = Fonts.MediumFontSize,
            FontFamily = Fonts.LightFont
        };

        public readonly ExtLabel RatingView = new ExtLabel
        {
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.BoldFont,
            FontSize = Fonts.ExtraLargeFontSize
        };

        public readonly FormsRatingView StarsView = new FormsRatingView()
        {
            IsIndicator = true,
            RateOffSource = "ico_stars_medium_off.png",
            RateOnSource = "ico_stars_medium_on.png"
        };

        public RatingInfoView(double width, double height)
        {
            WidthRequest = width;
            HeightRequest = height;

            RatingView.HeightRequest = height;
            RatingView.WidthRequest = height;
            RatingView.BackgroundColor = Themes.WhiteFontColor;
            RatingView.CornerRadius = height/2;
           

            var stars_w = width - height - Const.General.Spacing;
            // The stars keep the image's 235:41 aspect: with width 200, height 40 and spacing 10,
            // stars_w is 150 and stars_h is 150*41/235, about 26.2.
            var stars_h = stars_w*41/235; //pic_w/pic_h=235/41
            
            Children.Add(RatingView, new Rectangle(0, 0, height, height));
            Children.Add(StarsView, new Rectangle(height + Const.General.Spacing, 0, stars_w, stars_h));
            // The vote count fills the lower half of the same column as the stars.
            Children.Add(VotesCountView, new Rectangle(height + Const.General.Spacing, height/2, width - height - Const.General.Spacing, height/2));
        }

        /// <summary>
        /// These converters are static, so every instance shares them.
        /// </summary>
        private static readonly VoteCounter VotesConverter = new VoteCounter();
        private static readonly RatingRoundConverter RatingConverter = new RatingRoundConverter();

        /// <summary>
        /// Every new value goes to SetRating, including null; bindings to this property are TwoWay
        /// by default.
        /// </summary>
        public static readonly BindableProperty RatingProperty =
            BindableProperty.Create("Rating", typeof (RatingData), typeof (RatingInfoView), null,
                BindingMode.TwoWay, propertyChanged: (b, o, n) =>
                {
                    (b as RatingInfoView).SetRating(n as RatingData);
                });

        public RatingData Rating
        {
            get { return (RatingData) GetValue(RatingProperty); }
            set { SetValue(RatingProperty,value);}
        }

        public void SetRating(RatingData rating)
        {
            // A null rating leaves the previously shown values in place.
            if (rating == null)
                return;
            StarsView.Rating = rating.Rating;
            // The count is formatted with the invariant culture; if the converter returns
            // something other than a string, the text becomes null.
            VotesCountView.Text = VotesConverter.Convert(rating.Count, typeof(string), null, CultureInfo.InvariantCulture) as string;
            RatingView.Text = RatingConverter.Convert(rating.Rating, typeof(string), null, CultureInfo.InvariantCulture) as string;
        }
    }
}
