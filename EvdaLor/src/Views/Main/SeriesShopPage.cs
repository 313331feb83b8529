/*
 * Assembles a series shop page: the top bar header binds to Series.Data.Name of a SeriesViewModel
 * context and is tail-truncated to the menu width, while SeriesShopPageContent fills the sub-page
 * content bounds below. Apart from the content view, it builds the same layout as the library
 * page.
 */
using System;
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.Const;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Services;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Main;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.Views.Main
{
    class SeriesShopPage : SubPageView
    {
        /// <summary>
        /// Static, so the resource lookup happens once for the type rather than once per page.
        /// </summary>
        static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];

        public SeriesShopPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var label = new ExtLabel
            {
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight,
                Style = HeaderStyle,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            label.SetBinding(Label.TextProperty, (SeriesViewModel vm) => vm.Series.Data.Name);

            Children.Add(new SubPageTopBarView() { Content = label });
            Children.Add(new SeriesShopPageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }
}
