/*
 * A tappable tile styled like a search bar that runs the shared search command when touched. The
 * constructor sets colors, command, height and corner rounding on the tile itself, while
 * CreateContent supplies its visuals: a small search icon followed by the placeholder text, laid
 * out horizontally.
 */
using EvdaLor.Const;
using EvdaLor.Effects;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    using General = EvdaLor.Const.General;

    class SearchButtonWidget : Controls.TouchView
    {
        public SearchButtonWidget()
        {
            // The background is the search bar color lightened by 0.1 luminosity, while
            // NormalColor keeps the plain color.
            BackgroundColor = Themes.SearchBarColor.AddLuminosity(0.1);
            NormalColor = Themes.SearchBarColor;
            Command = EvdaLor.Navigation.UIActionsSerivice.SearchCommand;
            // Sizes scale from MenuHeight: the tile is half of it and the icon a third, so a
            // MenuHeight of 60 gives a 30-high tile and a 20 by 20 icon.
            HeightRequest = RootPage.MenuHeight/2;
            RoundedCornerEffect.SetRadius(this, General.Spacing / 4);
        }

        protected override View CreateContent()
        {
            var stack = new StackLayout {Orientation = StackOrientation.Horizontal};
            stack.Padding = General.LeftRightPadding;
            stack.Spacing = General.Spacing;
            var image = new Image {
                WidthRequest = RootPage.MenuHeight / 3,
                HeightRequest = RootPage.MenuHeight / 3,
                Source = "ico_search_small.png"
            };
            var label = new Controls.ExtLabel
            {
                Text = AppResources.SearchBarPlaceholder,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Fonts.MediumFontSize,
                TextColor = Themes.WhiteFontColor,
                FontFamily = Fonts.RegularFont
            };
            // The inner stack gets the same corner radius as the tile, a quarter of Spacing.
            RoundedCornerEffect.SetRadius(stack, General.Spacing / 4);
            stack.Children.Add(image);
            stack.Children.Add(label);
            return stack;
        }
    }
}
