/*
 * Builds the iOS tablet shop screen: a top bar, a content view bound to iOSShopViewModel with
 * RootPage's portrait and landscape bounds, and a cache indicator on top.
 * TabletiOSShopPageTemplateSelector maps header strings, paired series nodes, single widgets and
 * bordered fake rows to templates, and anything else to a spacer.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletiOSShopPage : OrientedSubPageView
    {
        public TabletiOSShopPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;
			Children.Add(new RootPageTopBarView());

			Children.Add(new TabletiOSShopPageContent());

            Children.Add(NativeContentView<ShopViewModel>.GetCacheActivityIndicator());

        }
    }

    class TabletiOSShopPageContent : NativeContentView<iOSShopViewModel>
    {
        
        public TabletiOSShopPageContent()
        {
            SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, RootPage.PortraitContentBounds);
            SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
            SetValue(OrientedAbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
        }

        
    }
    
    
    public class TabletiOSShopPageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These templates start empty; their setters are where callers supply the real ones.
        /// </summary>
        public DataTemplate TwoSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate OneSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate();
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent });
        public DataTemplate BorderedFakeRowTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// Checks run in order and the first match wins.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is string)
                return HeaderTemplate;

            if (item is SeriesGroupper.TwoSeriesNode)
                return TwoSeriesTemplate;

            // Here any IWidget takes the single-series template, rather than a series node
            // wrapper.
            if (item is Services.IWidget)
                return OneSeriesTemplate;

	        if (item is BottomBorderFakeRow)
		        return BorderedFakeRowTemplate;
			
            // Null and unmatched items become a transparent General.Spacing spacer.
            return FakeRowTemplate;
        }
    }
}
