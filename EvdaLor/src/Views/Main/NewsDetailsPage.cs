/*
 * Builds the news details page: a top bar showing the news title above its elapsed time, and the
 * details list content below it. Both labels bind through NewsDetailsViewModel.News, with the
 * elapsed time passed through the ElapsedTime converter before display.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.Views.Widgets.News;
using System;
using Xamarin.Forms;

namespace EvdaLor.Views.Main
{
    class NewsDetailsPage : SubPageView
    {
        private static readonly Style HeaderTopStyle =
            (Style)Application.Current.Resources["LargeSansLightWhiteLabelStyle"];

        private static readonly Style HeaderBottomStyle =
            (Style)Application.Current.Resources["MediumSansBoldWhiteLabelStyle"];

        public NewsDetailsPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var menu = new AbsoluteLayout();
            var title = new ExtLabel
            {
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight * 0.65,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = HeaderTopStyle
            };
            var elapsedTime = new ExtLabel
            {
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight * 0.55,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = HeaderBottomStyle
            };
            title.SetBinding<NewsDetailsViewModel>(ExtLabel.TextProperty, vm => vm.News.Title);
            elapsedTime.SetBinding<NewsDetailsViewModel>(ExtLabel.TextProperty, vm => vm.News.ElapsedTime, converter: new Converters.ElapsedTime());

            // With proportional flags, y 0 pins the title to the top and y 1 pins the time to the
            // bottom; heights 0.65 and 0.55 sum to 1.2, so for a bar of height H the title covers
            // 0 to 0.65H and the time 0.45H to H, overlapping by 0.2H.
            menu.Children.Add(title, new Rectangle(0, 0, 1, 0.65), AbsoluteLayoutFlags.All);
            menu.Children.Add(elapsedTime, new Rectangle(0, 1, 1, 0.55), AbsoluteLayoutFlags.All);

            Children.Add(new SubPageTopBarView
            {
                Content = menu
            });
            // Placed with the shared sub page content bounds and flags.
            Children.Add(new NewsDetailsPageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }
}
