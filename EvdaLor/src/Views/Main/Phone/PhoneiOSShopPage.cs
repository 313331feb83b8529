/*
 * Builds the phone shop page as a top bar over a native content view typed to iOSShopViewModel,
 * followed by that type's cached activity indicator. It also supplies a template selector that
 * picks a row template from the type of each list item.
 */
using System;
using Xamarin.Forms;
using EvdaLor.Services;
using EvdaLor.Mvvm;
using EvdaLor.Controls;
using EvdaLor.Models;
using EvdaLor.ViewModels.Main;
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using static EvdaLor.ViewModels.Widgets.CollectionAdapters.SeriesGroupper;

namespace EvdaLor.Views.Main.Phone
{
    class PhoneiOSShopPage : SubPageView
    {
        public PhoneiOSShopPage()
        {
            BackgroundColor = Const.Themes.PageBackMediumColor;

            Children.Add(new RootPageTopBarView());

            Children.Add(new PhoneiOSShopPageContent(), Const.RootPage.PortraitContentBounds, Const.RootPage.Flags);
            Children.Add(NativeContentView<iOSShopViewModel>.GetCacheActivityIndicator());
        }
    }

    class PhoneiOSShopPageContent : NativeContentView<iOSShopViewModel> { }

    /// <summary>
    /// Every template property starts as a non-null DataTemplate, so OnSelectTemplate never returns
    /// null even if a template is never assigned.
    /// </summary>
    public class PhoneiOSShopPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TwoSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate OneSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate();
        /// <summary>
        /// Gives a transparent square one spacing unit wide, used for any item that matches none of
        /// the other types.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView 
        {
            HeightRequest = Const.General.Spacing,
            WidthRequest = Const.General.Spacing,
            Color = Color.Transparent
        });

        /// <summary>
        /// Chooses by runtime type: string items become headers, TwoSeriesNode and OneSeriesNode
        /// items get their series templates, and anything else, including null, falls through to
        /// FakeRowTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is string)
                return HeaderTemplate;

            if (item is TwoSeriesNode)
                return TwoSeriesTemplate;

            if (item is OneSeriesNode)
                return OneSeriesTemplate;
            
            return FakeRowTemplate;
        }
    }
}
