/*
 * Builds the page for one single: a two-line header in the top bar, with the bound InSeriesName in
 * the bold medium style above the single's Data.Name in the large light style, and
 * SinglePageContent in the sub-page content bounds. Both header labels bind to a SingleViewModel
 * found in the inherited binding context.
 */
using System;
using System.Linq;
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
    class SinglePage : SubPageView
    {
        static readonly Style HeaderTopStyle = (Style)Application.Current.Resources["MediumSansBoldWhiteLabelStyle"];
        static readonly Style HeaderBottomStyle = (Style)Application.Current.Resources["LargeSansLightWhiteLabelStyle"];

        public SinglePage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var content = new AbsoluteLayout();

            var headerTop = new ExtLabel
            {
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight * 0.5,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = HeaderTopStyle
            };
            headerTop.SetBinding(Label.TextProperty, (SingleViewModel vm) => vm.Single.InSeriesName);

            var headerBottom = new ExtLabel
            {
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight * 0.6,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = HeaderBottomStyle
            };
            headerBottom.SetBinding(Label.TextProperty, (SingleViewModel vm) => vm.Single.Data.Name);

            // With proportional flags, the top label covers the upper half. The bottom label's y
            // of 1 pins its bottom edge to the layout's bottom, so for a layout height H it spans
            // 0.4H to H and overlaps the top label by 0.1H.
            content.Children.Add(headerTop, new Rectangle(0, 0, 1, 0.5), AbsoluteLayoutFlags.All);
            content.Children.Add(headerBottom, new Rectangle(0, 1, 1, 0.6), AbsoluteLayoutFlags.All);

            Children.Add(new SubPageTopBarView(){Content = content});
            
            Children.Add(new SinglePageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }
}
