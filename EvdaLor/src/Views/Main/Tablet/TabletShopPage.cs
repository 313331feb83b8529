/*
 * Builds the tablet shop screen and chooses how each item in its lists is shown. TabletShopPage
 * stacks the shared top bar, a content view tied to ShopViewModel and the cache activity
 * indicator. The content view positions itself through portrait and landscape bounds from
 * RootPage. Two template selectors map items to views by runtime type, and shelves also by
 * ShelfType and compactness, with a transparent spacer for anything unmatched.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.ViewModels;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Series;
using EvdaLor.Views.Main.Tablet;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletShopPage : OrientedSubPageView
    {
        public TabletShopPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            Children.Add(new RootPageTopBarView());
            Children.Add(new TabletShopPageContent());
            Children.Add(NativeContentView<ShopViewModel>.GetCacheActivityIndicator());
        }
    }

    class TabletShopPageContent : NativeContentView<ShopViewModel>
    {
        public TabletShopPageContent()
        {
            // These attached values are read by an OrientedAbsoluteLayout parent to pick one
            // rectangle per orientation. The AbsoluteLayout flags decide whether the rectangle's
            // values are proportional or absolute.
            SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, RootPage.PortraitContentBounds);
            SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
            SetValue(AbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
        }
    }

    public class TabletShopPageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Checks run in order and the first match wins. Any item that is not a FeaturedWidget,
        /// ShelfWidget or SeriesShelf, null included, gets the spacer row rather than no template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is FeaturedWidget)
                return FeaturedTemplate;

            var widget = item as ShelfWidget;

            if (widget != null)
            {
                if (widget.ShelfType == ShelfType.Popular)
                {
					// For a popular shelf, the compact template is chosen when
					// HelfHelper.IsCompactWidgets returns true and the details template otherwise.
					// The friends branch and the default branch below follow the same rule.
					if (!HelfHelper.IsCompactWidgets(widget))
                        return ShelfPopularDetailsTemplate;
                    else
                        return ShelfPopularCompactTemplate;
                }
                else if (widget.ShelfType == ShelfType.Friends)
                {
					if (!HelfHelper.IsCompactWidgets(widget))
                        return ShelfFriendsDetailsTemplate;
                    else
                        return ShelfFriendsCompactTemplate;
                }
                else
                {
					if (!HelfHelper.IsCompactWidgets(widget))
                        return ShelfDetailsTemplate;
                    else
                        return ShelfCompactTemplate;
                }
            }

            if (item is SeriesShelf)
                return SeriesShelfTemplate;

            return FakeRowTemplate;
        }

        /// <summary>
        /// All six shelf templates default to TabletSingleShelfView, so the ShelfType and
        /// compactness branches lead to different views only once these settable properties are
        /// replaced.
        /// </summary>
        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(TabletFeaturedView));
        public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfPopularCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfPopularDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfFriendsCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfFriendsDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate SeriesShelfTemplate { get; set; } = new DataTemplate(typeof(TabletSeriesShelfView));
        /// <summary>
        /// A transparent box of Spacing by Spacing, so unmatched items still produce a row, one
        /// that only adds a small gap.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent, });
    }

    public class TabletShopPageLeftTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Only featured widgets and series shelves get real views here. Shelf widgets and every
        /// other item fall through to the spacer.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is FeaturedWidget)
                return FeaturedTemplate;

            if (item is SeriesShelf)
                return SeriesShelfTemplate;

            return FakeRowTemplate;
        }

        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(TabletFeaturedView));        
        /// <summary>
        /// In this selector, series shelves use the two-row view instead of TabletSeriesShelfView.
        /// </summary>
        public DataTemplate SeriesShelfTemplate { get; set; } = new DataTemplate(typeof(TabletSeriesShelfTwoRowsView));
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent, });
    }
}
