/*
 * Builds the tablet library screen and chooses the templates for its rows. TabletLibraryPage
 * stacks a top bar, a TabletLibraryPageContent bound to LibraryViewModel, and the cache activity
 * indicator. The content view carries separate portrait and landscape bounds taken from RootPage.
 * TabletLibraryPageTemplateSelector maps each list item to a template by its runtime type, and for
 * shelves also by shelf type and by compact or details layout.
 * TabletLibraryPageLeftTemplateSelector handles a narrower set of items and turns everything else
 * into a spacer.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.ViewModels.Main;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Singles;
using EvdaLor.Views.Widgets.Series;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletLibraryPage : OrientedSubPageView
    {
        public TabletLibraryPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var content = new TabletLibraryPageContent();

            Children.Add(new RootPageTopBarView());

            Children.Add(content);

            // Added last so it is drawn above the top bar and the content, because later children
            // of a layout are drawn on top.
            Children.Add(NativeContentView<LibraryViewModel>.GetCacheActivityIndicator());
        }
    }

    class TabletLibraryPageContent : NativeContentView<LibraryViewModel>
    {
        public TabletLibraryPageContent()
        {
            // Attaches both orientation bounds and the layout flags for the enclosing oriented
            // layout to apply; the search and shop content views set the same three RootPage
            // values.
            SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, RootPage.PortraitContentBounds);
            SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
            SetValue(OrientedAbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
        }
    }

    public class TabletLibraryPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(TabletFeaturedView));
        /// <summary>
        /// All six shelf templates build the same view type, but each is a separate settable
        /// property, so each shelf type and layout can be given its own template.
        /// </summary>
        public DataTemplate ShelfReadingNowCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfReadingNowDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfFreeCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfFreeDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfVisionsCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfVisionsDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));

        /// <summary>
        /// These templates have no content of their own; their public setters are where callers
        /// supply the real ones.
        /// </summary>
        public DataTemplate SeriesHeaderTemplate { get; set; } = new DataTemplate();
        public DataTemplate TwoSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate OneSeriesTemplate { get; set; } = new DataTemplate();
        /// <summary>
        /// A transparent square of General.Spacing on each side, used as a spacer row.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent });
        public DataTemplate BorderedFakeRowTemplate { get; set; } = new DataTemplate();

        /// <summary>
        /// The tests run in order and the first match wins. A string is always a series header, and
        /// a shelf whose type is not named below falls through to the series and fake-row tests.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is FeaturedWidget)
                return FeaturedTemplate;

            if (item is string)
                return SeriesHeaderTemplate;

            var shelf = item as ShelfWidget;

            if (shelf != null)
            {
                if (shelf.ShelfType == Services.ShelfType.Vision)
                {
                    // HelfHelper.IsCompactWidgets picks between the compact and details variant
                    // for each shelf type.
                    return HelfHelper.IsCompactWidgets(shelf) ? ShelfVisionsCompactTemplate : ShelfVisionsDetailsTemplate;
                }
                    

                if (shelf.ShelfType == Services.ShelfType.ReadingNow)
                {
                    return HelfHelper.IsCompactWidgets(shelf) ? ShelfReadingNowCompactTemplate : ShelfReadingNowDetailsTemplate;
                }
                    

                if (shelf.ShelfType == Services.ShelfType.Free)
                {
                    return HelfHelper.IsCompactWidgets(shelf) ? ShelfFreeCompactTemplate : ShelfFreeDetailsTemplate;
                }
                    

            }

            if (item is SeriesGroupper.TwoSeriesNode)
                return TwoSeriesTemplate;

            if (item is SeriesGroupper.OneSeriesNode)
                return OneSeriesTemplate;

	        if (item is BottomBorderFakeRow)
		        return BorderedFakeRowTemplate;
			
            // Anything unmatched, including null, becomes a spacer row rather than an error.
            return FakeRowTemplate;
        }
    }

    public class TabletLibraryPageLeftTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FeaturedTemplate { get; set; } = new DataTemplate(typeof(TabletFeaturedView));
        public DataTemplate ShelfReadingNowCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfReadingNowDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent });
        
        
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is FeaturedWidget)
                return FeaturedTemplate;

            var shelf = item as ShelfWidget;

            // The null-conditional makes a non-shelf item compare null against ReadingNow, which
            // is false, so the item drops through to the spacer.
            if (shelf?.ShelfType == Services.ShelfType.ReadingNow)
            {
                return HelfHelper.IsCompactWidgets(shelf) ? ShelfReadingNowCompactTemplate : ShelfReadingNowDetailsTemplate;
            }

            return FakeRowTemplate;
        }
    }
}
