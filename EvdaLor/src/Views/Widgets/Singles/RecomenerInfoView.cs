/*
 * Header that shows a recommender's avatar, nickname and star rating, laid out in a fixed box and
 * filled from a SingleWidget.
 */
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.Const; 
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    class RecomenerInfoView : AbsoluteLayout
    { 
        public readonly AvatarView Avatar = new AvatarView();
        public readonly ExtLabel Nickname = new ExtLabel
        {
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.BoldFont,
            FontSize = Fonts.MediumFontSize,
            LineBreakMode = LineBreakMode.TailTruncation
        };
        public readonly FormsRatingView StarsView = new FormsRatingView()
        {
            IsIndicator = true,
            RateOffSource = "ico_stars_medium_off.png",
            RateOnSource  = "ico_stars_medium_on.png"
        };

        /// <summary>
        /// The avatar is a square with sides equal to height, at the left. The nickname fills the
        /// top half to its right and the stars the next 45 percent. With width 200, height 40 and
        /// spacing 8, the text column starts at x 48, is 152 wide, and the stars sit at y 20 and
        /// are 18 high.
        /// </summary>
        public RecomenerInfoView(double width, double height)
        {
            WidthRequest = width;
            HeightRequest = height;

            Avatar.HeightRequest = height;
            Avatar.WidthRequest = height;

            Children.Add(Avatar, new Rectangle(0, 0, height, height));
            Children.Add(Nickname, new Rectangle(height + General.Spacing, 0, width - height - General.Spacing, height / 2));
            Children.Add(StarsView, new Rectangle(height + General.Spacing, height / 2, width - height - General.Spacing, height * 0.45));
        }
         
        /// <summary>
        /// The widget must not be null, because its recommender fields are read directly.
        /// </summary>
        public void SetRecomendation(SingleWidget widget)
        {
            Avatar.Avatar  = widget.RecommenderAvatar;   
            StarsView.Rating = widget.RecommenderStars;   
            Nickname.Text = widget.RecommenderNick;   
        }
    }     
}
