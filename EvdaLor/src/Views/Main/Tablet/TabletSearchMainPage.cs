/*
 * Builds the tablet search screen and picks the template for each row of its results list.
 * TabletSearchMainPage stacks a top bar, a content view bound to SearchMainViewModel and the cache
 * indicator. TabletSearchMainPageTemplateSelector tells apart the search box, section headings,
 * result items by their wrapped type, shelves, widget lists and search states. TabletHeaderRow
 * renders a heading by binding to the string item itself.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Views.Widgets.Series;
using EvdaLor.Views.Widgets.Singles;
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
	class TabletSearchMainPage : OrientedSubPageView
	{
		public TabletSearchMainPage()
		{
			BackgroundColor = Themes.PageBackMediumColor;
			Children.Add(new RootPageTopBarView());

			Children.Add(new TabletSerachMainPageContent());

			Children.Add(NativeContentView<SearchMainViewModel>.GetCacheActivityIndicator());
		}
	}

	class TabletSerachMainPageContent : NativeContentView<SearchMainViewModel>
	{

		public TabletSerachMainPageContent()
		{
			SetValue(OrientedAbsoluteLayout.PortraitBoundsProperty, RootPage.PortraitContentBounds);
			SetValue(OrientedAbsoluteLayout.LandscapeBoundsProperty, RootPage.LandscapeContentBounds);
			SetValue(OrientedAbsoluteLayout.LayoutFlagsProperty, RootPage.Flags);
		}


	}


    public class TabletSearchMainPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ShelfCompactTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate ShelfDetailsTemplate { get; set; } = new DataTemplate(typeof(TabletSingleShelfView));
        public DataTemplate SeriesShelfTemplate { get; set; } = new DataTemplate(typeof(TabletSeriesShelfView));
        public DataTemplate HeaderRowTemplate { get; set; } = new DataTemplate(typeof(TabletHeaderRow));
        public DataTemplate SeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate SingleTemplate { get; set; } = new DataTemplate();
        public DataTemplate UserTemplate { get; set; } = new DataTemplate();
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent });
        /// <summary>
        /// Only half a unit tall, so idle search states take almost no space.
        /// </summary>
        public DataTemplate EmptyRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = 0.5, WidthRequest = General.Spacing, Color = Color.Transparent });
        public DataTemplate SearchTemplate { get; set; } = new DataTemplate(typeof(TabletSearchCell));
        /// <summary>
        /// SearchingCell and NotFoundCell fill most of the panel height below the search panel.
        /// </summary>
        public DataTemplate SearchingTemplate { get; set; } = new DataTemplate(() => new SearchingCell());
        public DataTemplate NotFoundTemplate { get; set; } = new DataTemplate(() => new NotFoundCell());

        /// <summary>
        /// Order matters here. SearchViewModel is tested before the item wrappers, and ShelfWidget
        /// before IList&lt;IWidget&gt;, so a shelf never takes the series-shelf template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is SearchViewModel)
                return SearchTemplate;

            if (item is string)
                return HeaderRowTemplate;

            if (item is SearchViewModel.ItemViewModel<DataModel.Series>)
                return SeriesTemplate;

            if (item is SearchViewModel.ItemViewModel<Services.IWidget>)
                return SingleTemplate;

            if (item is SearchViewModel.ItemViewModel<DataModel.Friend>)
                return UserTemplate;

            var shelf = item as ShelfWidget;
            if (shelf != null)
            {
                return HelfHelper.IsCompactWidgets(shelf) ? ShelfCompactTemplate : ShelfDetailsTemplate;
            }

            if (item is IList<Services.IWidget>)
                return SeriesShelfTemplate;

            // A SearchState arrives boxed. NotFound and Searching get their own cells, and every
            // other state gets an almost empty row.
            if (item is SearchState)
            {
                var state = (SearchState)item;

                if (state == SearchState.NotFound)
                    return NotFoundTemplate;

                return state == SearchState.Searching ? SearchingTemplate : EmptyRowTemplate;
            }

            // Null and unknown items get a spacer.
            return FakeRowTemplate;
        }
    }

	class TabletHeaderRow : ContentView
	{
		public TabletHeaderRow()
		{
			// Pads all four sides by twice General.Spacing.
			Padding = new Thickness(2 * General.Spacing, 2 * General.Spacing, 2 * General.Spacing, 2 * General.Spacing);

			HeightRequest = Const.Shelf.HeaderHeight;
			// Sized to the panel width less the standard horizontal padding, so the header lines
			// up with the panel's padded content.
			WidthRequest = RootPage.PanelWidth - General.Padding.HorizontalThickness;
			
			BackgroundColor = Themes.ReviewBackColor;

			var title = new ExtLabel
			{
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = Fonts.ExtraLargeFontSize,
				FontFamily = Fonts.BoldFont,
				TextColor = Themes.GreyFontColor
			};

			// The "." path binds to the binding context itself, which for a header row is the
			// string item the selector matched.
			title.SetBinding(Label.TextProperty,".");

			Content = title;
		}
	}


}
