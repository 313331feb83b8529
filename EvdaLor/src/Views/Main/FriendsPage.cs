/*
 * Builds the friends screen in the same shape as the series page: a top bar holding a
 * tail-truncating header label, then a FriendsPageContent placed with the shared SubPage content
 * bounds and flags.
 */
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;
using EvdaLor.Const;

namespace EvdaLor.Views.Main
{
    class FriendsPage : SubPageView
    {
        /// <summary>
        /// This is static, so it is looked up when the type is first used and needs the resource
        /// already registered.
        /// </summary>
        private static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];

        public FriendsPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var header = new ExtLabel
            {
                Style = HeaderStyle,
                FontSize = Fonts.ExtraLargeFontSize,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.Friends,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight
            };

            Children.Add(new SubPageTopBarView { Content = header });
            Children.Add(new FriendsPageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }

    class FriendsPageContent : NativeContentView<FriendsViewModel>
    {
    }
}
