/*
 * Builds the full-collection page of singles: a top bar whose header label shows the bound
 * collection's title, above an AllSinglesPageContent placed in the sub-page content bounds. Both
 * children resolve their bindings against the page's inherited binding context, which is expected
 * to be a SinglesGaleryViewModel.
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
using System.Collections.ObjectModel;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.Views.Main
{
    class AllSinglesPage : SubPageView
    {
        /// <summary>
        /// Looked up once, when the type is first used, so the application resources must already
        /// hold this key by then.
        /// </summary>
        static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];

        public AllSinglesPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var label = new ExtLabel
            {
                Style = HeaderStyle,
                LineBreakMode = LineBreakMode.TailTruncation,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight
            };
            label.SetBinding(Label.TextProperty, (SinglesGaleryViewModel vm) => vm.Collection.Title);

            Children.Add(new SubPageTopBarView() { Content = label });
            Children.Add(new AllSinglesPageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }
}
