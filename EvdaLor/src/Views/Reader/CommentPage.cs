/*
 * Builds a full-screen comments sub-page with tabs hidden. A top bar carries the comment header,
 * and below it the comment list is placed at the full-screen content bounds. On iOS the list is
 * stacked in a grid above a PageCommentPanel; on Android the list is added alone.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.Effects;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Reader;
using EvdaLor.Views.Widgets.General;
using Xamarin.Forms;

namespace EvdaLor.Views.Reader
{
    class CommentPage : SubPageView
    {
        /// <summary>
        /// This is looked up once for the class from the application resources; if the key is
        /// missing or is not a Style, the header gets a null style.
        /// </summary>
        static readonly Style HeaderStyle = Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"] as Style;

        public CommentPage()
        {
            IsFullScreen = true;
            HideTabs = true;
            BackgroundColor = Themes.PageBackMediumColor;

            var header = new ExtLabel
            {
                Style = HeaderStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.CommentHeader,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight,
            };

            Children.Add(new SubPageTopBarView
            {
                Content = header,
            });

            // Device.OnPlatform runs its first action on iOS and its second on Android.
            Device.OnPlatform(
                () =>
                {
                    var comments = new ReaderCommentPageContent
                    {
                        VerticalOptions = LayoutOptions.Fill,
                        HorizontalOptions = LayoutOptions.Fill,
                    };
                    var panel = new PageCommentPanel
                    {
                        VerticalOptions = LayoutOptions.EndAndExpand,
                        HorizontalOptions = LayoutOptions.Fill,
                    };
                    // Only the panel sets a row; the list stays in the default row 0.
                    panel.SetValue(Grid.RowProperty, 1);

                    var g = new Grid
                    {
                        RowDefinitions =
                        {
                            new RowDefinition
                            {
                                // The star row takes the height left after the Auto row measures
                                // the panel. With RowSpacing and Padding at zero nothing else is
                                // subtracted, so 600 units of content and an 80-unit panel leave
                                // 520 for the list.
                                Height = new GridLength(1, GridUnitType.Star),
                            },
                            new RowDefinition
                            {
                                Height = new GridLength(1, GridUnitType.Auto),
                            }
                        },
                        RowSpacing = 0,
                        Padding = 0,
                        WidthRequest = SubPage.FullScreenPageContentBounds.Width,
                        HeightRequest = SubPage.FullScreenPageContentBounds.Height,
                    };

                    g.Children.Add(comments);
                    g.Children.Add(panel);

                    // The grid is sized to the same bounds it is placed at, so its rows split
                    // exactly that area.
                    Children.Add(g, SubPage.FullScreenPageContentBounds, SubPage.Flags);
                },
                () =>
                {
                    Children.Add(new ReaderCommentPageContent(),
                        SubPage.FullScreenPageContentBounds, SubPage.Flags);
                });
        }

    }
}
