/*
 * Holds the left-panel template selector for the iOS tablet shop, plus the two search status cells
 * that the search selector's NotFoundTemplate and SearchingTemplate create. The selector turns a
 * SearchViewModel into a TabletSearchCellLeft and every other item into a spacer. Both cells take
 * the panel width and a height equal to the landscape content height minus the search panel and
 * three spacings. Each cell ends with a KeyboardBox below its text.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    public class TabletShopIOSPageLeftTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView { HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent });
        public DataTemplate SearchTemplate { get; set; } = new DataTemplate(typeof(TabletSearchCellLeft));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is SearchViewModel)
                return SearchTemplate;
            return FakeRowTemplate;

        }

    }

    class NotFoundCell : StackLayout
    {
        public NotFoundCell()
	    {
		    var notFound = new ExtLabel
		    {
			    Text = AppResources.SearchNotFound,
			    FontSize = Fonts.MediumFontSize,
			    FontFamily = Fonts.BoldFont,
			    TextColor = Themes.GreyFontColor,
			    HorizontalTextAlignment = TextAlignment.Center,
			    VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
		    };

		    // The width subtracts the left and right padding so the cell fits inside the padded
		    // panel.
		    WidthRequest = RootPage.PanelWidth - Const.General.LeftRightPadding.HorizontalThickness;
		    HeightRequest = RootPage.LandscapeContentBounds.Height - 3 * General.Spacing - SearchPanel.ViewHeight;
			
			Padding = new Thickness(2 * General.Spacing, 0);
		    Children.Add(notFound);
		    Children.Add(new Controls.KeyboardBox());
	    }
    }

	class SearchingCell : StackLayout
	{
		public SearchingCell()
	    {
		    // The inner stack carries the padding and centres the indicator and text vertically
		    // within the tall cell.
		    var content = new StackLayout()
		    {
			    Padding = new Thickness(2 * General.Spacing, 0),
			    Spacing = General.DoubleSpacing,
			    VerticalOptions = LayoutOptions.CenterAndExpand,
			    HorizontalOptions = LayoutOptions.FillAndExpand
		    };

// The outer stack has no padding or spacing, so only the inner stack's padding applies.
Padding = 0;
		    Spacing = 0;
		WidthRequest = RootPage.PanelWidth;
		    HeightRequest = RootPage.LandscapeContentBounds.Height - 3 * General.Spacing - SearchPanel.ViewHeight;
			
		    // Starts running as soon as the cell is built, and nothing here stops it.
		    var loader = new ActivityIndicator {IsRunning = true};
		    var text = new ExtLabel
		    {
			    Text = AppResources.Searching,
			    FontSize = Fonts.MediumFontSize,
			    FontFamily = Fonts.BoldFont,
			    TextColor = Themes.GreyFontColor,
			    HorizontalTextAlignment = TextAlignment.Center,
			    VerticalTextAlignment = TextAlignment.Center
		    };
		    content.Children.Add(loader);
		    content.Children.Add(text);

		    Children.Add(content);
		    Children.Add(new Controls.KeyboardBox());
		}
	}
}
