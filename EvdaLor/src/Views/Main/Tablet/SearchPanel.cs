/*
 * Builds the tablet search form: two alternating pictures, a search bar, a thin rule, a caption
 * and a row of three category checkboxes, stacked top to bottom. Every size is derived from
 * RootPage.PanelWidth, so the form scales with the panel. All bindings are typed against
 * SearchViewModel, but the panel sets no BindingContext of its own, so it relies on one inherited
 * from its parent. A MessagingCenter message lets outside code take focus away from the search
 * bar.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class SearchPanel : StackLayout
    {
        /// <summary>
        /// Computed once when the type initializes. For example, a PanelWidth of 500 gives 336. The
        /// cells that host this panel reuse this value as their own height.
        /// </summary>
        public static readonly double ViewHeight = RootPage.PanelWidth * 0.672;

        /// <summary>
        /// Looked up when the type first initializes, so Application.Current and this resource key
        /// must already exist before any SearchPanel is created.
        /// </summary>
        static readonly Style labelStyle = (Style)Application.Current.Resources["MediumSansRegularGreyLabelStyle"];

        public SearchPanel()
        {
            Orientation = StackOrientation.Vertical;
            Padding = new Thickness(General.DoubleSpacing);
            Spacing = General.Spacing;
            // Padding is set first because this line subtracts its left and right parts. With a
            // PanelWidth of 500 and a DoubleSpacing of 20, the width request is 460.
            WidthRequest = RootPage.PanelWidth - Padding.HorizontalThickness;
            HeightRequest = ViewHeight;
            BackgroundColor = Themes.ReviewBackColor;
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;

            // BorderThickness takes the top value of FeedLayout.CellsBorder cast to int, which
            // drops any fraction, so 1.5 becomes 1.
            var searchView = new ExtSearchBar()
            {
                HeightRequest = RootPage.PanelWidth * 0.065,
                FontFamily = Fonts.RegularFont,
                FontSize = Fonts.MediumFontSize,
                PlaceholderColor = Themes.GreyFontColor,
                Placeholder = AppResources.SearchPlaceholder,
                TextColor = Themes.DarkFontColor,
                HorizontalTextAlignment = TextAlignment.Start,
                BackgroundColor = Themes.ReviewBackColor,
                HorizontalOptions = LayoutOptions.Fill,
                BorderColor = Themes.AccordionHeaderColor,
                BorderThickness = (int)FeedLayout.CellsBorder.Top,
            };

            // Both pictures share this height, so switching which one is visible does not move the
            // search bar below them. A PanelWidth of 500 gives 142.5.
            var ziggyHeight = RootPage.PanelWidth * 0.285;
            var imgSearch = new Image()
            {
                Source = "ico_ziggy_search.png",
                HeightRequest = ziggyHeight,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            var imgNotFond = new Image()
            {
                Source = "ico_ziggy_sad.png",
                HeightRequest = ziggyHeight,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            // The two converters get the same NotFound parameter with opposite tests, so the
            // search picture and the sad picture switch on that single SearchState value.
            imgSearch.SetBinding<SearchViewModel>(IsVisibleProperty, vm => vm.SearchState, converter: new NotEqualsToTrue { Parameter = SearchState.NotFound });
            imgNotFond.SetBinding<SearchViewModel>(IsVisibleProperty, vm => vm.SearchState, converter: new EqualsToTrue { Parameter = SearchState.NotFound });

            // The bar's text is tied to QueryString, and submitting the bar runs the view model's
            // SearchCommand.
            searchView.SetBinding<SearchViewModel>(SearchBar.TextProperty, vm => vm.QueryString);
            searchView.SetBinding<SearchViewModel>(SearchBar.SearchCommandProperty, vm => vm.SearchCommand);

            var _squareSize = RootPage.PanelWidth * 0.045;
            var _line = new BoxView
            {
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 1,
                Color = Themes.GreyFontColor,
            };
            var _label = new ExtLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = labelStyle,
                Text = AppResources.SearchCategories,
            };
            // The row is exactly as tall as one checkbox square, for example 22.5 for a PanelWidth
            // of 500.
            var _panel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = General.HalfSpacing,
                Padding = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = _squareSize,
            };
            var _froupsCheck = new CheckBoxView { HeightRequest = _squareSize, WidthRequest = _squareSize, };
            var _singlesCheck = new CheckBoxView { HeightRequest = _squareSize, WidthRequest = _squareSize, };
            var _seriesCheck = new CheckBoxView { HeightRequest = _squareSize, WidthRequest = _squareSize, };
            var _groupLabel = new ExtLabel { Text = AppResources.SearchBarGroupPlayers, Style = labelStyle, Margin = new Thickness(0, 0, General.HalfSpacing, 0) };
            var _singleLabel = new ExtLabel { Text = AppResources.SearchBarGroupSingles, Style = labelStyle, Margin = new Thickness(0, 0, General.HalfSpacing, 0) };
            var _seriesLabel = new ExtLabel { Text = AppResources.SearchBarGroupSeries, Style = labelStyle, Margin = new Thickness(0, 0, General.HalfSpacing, 0) };

            // Each checkbox is added directly before the label it sits next to, giving three
            // checkbox and label pairs in a row.
            _panel.Children.Add(_seriesCheck);
            _panel.Children.Add(_groupLabel);
            _panel.Children.Add(_singlesCheck);
            _panel.Children.Add(_singleLabel);
            _panel.Children.Add(_froupsCheck);
            _panel.Children.Add(_seriesLabel);


            // By position in the row, the first checkbox is bound to SearchInUsers, the second to
            // SearchInSingles and the third to SearchInSeries.
            _seriesCheck.SetBinding<SearchViewModel>(CheckBoxView.IsCheckedProperty, vm => vm.SearchInUsers);
            _singlesCheck.SetBinding<SearchViewModel>(CheckBoxView.IsCheckedProperty, vm => vm.SearchInSingles);
            _froupsCheck.SetBinding<SearchViewModel>(CheckBoxView.IsCheckedProperty, vm => vm.SearchInSeries);


            // Children appear top to bottom in this order. A StackLayout gives no space to an
            // invisible child, so only the visible picture takes room above the bar.
            Children.Add(imgSearch);
            Children.Add(imgNotFond);
            Children.Add(searchView);
            Children.Add(_line);
            Children.Add(_label);
            Children.Add(_panel);
            


            // Any NeedHideKeyboard message sent with an Application as sender unfocuses the search
            // bar.
            MessagingCenter.Subscribe<Application>(this, "NeedHideKeyboard", (a) => { searchView.Unfocus(); });
        }
    }
}
