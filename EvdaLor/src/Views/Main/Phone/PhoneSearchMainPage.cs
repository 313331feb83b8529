/*
 * Builds the phone search page: a search top bar bound to the search view model, over three
 * overlapping views of which UpdatePageState leaves one visible. The ShopState and SearchState
 * bindable properties are bound to the view model's State and SearchViewModel.SearchState. A
 * change to either one runs OnStateChanged, which recomputes the visibility of all three views.
 * The content view holds the results, the not-found view draws an image beside a rounded label,
 * and the searching view shows a running activity indicator above a caption.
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
using EvdaLor.Effects;

namespace EvdaLor.Views.Main.Phone
{
    class PhoneSearchMainPage : SubPageView
    {

        /// <summary>
        /// Defaults to Shop, which matches the starting visibility (content shown, the other two
        /// hidden). Without that match, the page would need an early UpdatePageState call, since
        /// the handler only runs on a change.
        /// </summary>
        public static readonly BindableProperty ShopStateProperty = BindableProperty.Create("ShopState", typeof(ShopPageState), typeof(PhoneSearchMainPage), ShopPageState.Shop, BindingMode.OneWay, null, OnStateChanged);
        /// <summary>
        /// Registered under the name "SearchState", so bindings by name must use that string.
        /// </summary>
        public static readonly BindableProperty SerachStateProperty = BindableProperty.Create("SearchState", typeof(SearchState), typeof(PhoneSearchMainPage), SearchState.NotStarted, BindingMode.OneWay, null, OnStateChanged);

        public ShopPageState ShopState
        {
            get { return (ShopPageState)GetValue(ShopStateProperty); }
            set { SetValue(ShopStateProperty, value); }
        }

        public SearchState SearchState
        {
            get { return (SearchState)GetValue(SerachStateProperty); }
            set { SetValue(SerachStateProperty, value); }
        }

        readonly View notFoundView;
        readonly PhoneSearchMainPageContent contentView;
        readonly SearchingView searchingView;

        public PhoneSearchMainPage()
        {
            BackgroundColor = Const.Themes.PageBackMediumColor;

            contentView = new PhoneSearchMainPageContent();
            notFoundView = new NotFoundView { IsVisible = false};
            searchingView = new SearchingView { IsVisible = false };

            searchingView = new SearchingView { IsVisible = false };

            var topbar = new IOSSearchPageTopBarView();

            // These bindings and the two below name SearchMainViewModel members, so the page's
            // binding context must supply that type for them to resolve.
            topbar.SetBinding(IOSSearchPageTopBarView.SettingsCommandProperty, (SearchMainViewModel vm) => vm.SearchViewModel.SettingsCommand);
            topbar.SearchBar.SetBinding(SearchBar.TextProperty, (SearchMainViewModel vm) => vm.SerachText);
            topbar.SearchBar.SetBinding(SearchBar.SearchCommandProperty, (SearchMainViewModel vm) => vm.SearchViewModel.SearchCommand);

            // Binding both state properties is what lets view-model state changes reach
            // UpdatePageState through OnStateChanged.
            this.SetBinding(ShopStateProperty, (SearchMainViewModel vm) => vm.State);
            this.SetBinding(SerachStateProperty, (SearchMainViewModel vm) => vm.SearchViewModel.SearchState);

            Children.Add(topbar);

            // The three views that follow share the page area and overlap; only their IsVisible
            // flags decide which one is seen.
            Children.Add(contentView, Const.RootPage.PortraitContentBounds, Const.RootPage.Flags);
            // PositionProportional centres the view at (0.5, 0.5) while the size stays absolute.
            // The height SubPage.Width * 0.425 equals the image height in NotFoundView.
            Children.Add(notFoundView, new Rectangle(0.5, 0.5, SubPage.Width, SubPage.Width * 0.425), AbsoluteLayoutFlags.PositionProportional);
            Children.Add(searchingView, new Rectangle(0.5, 0.5, SubPage.Width, AbsoluteLayout.AutoSize), AbsoluteLayoutFlags.PositionProportional);
            Children.Add(NativeContentView<SearchMainViewModel>.GetCacheActivityIndicator());
        }


        /// <summary>
        /// Shared by both state properties, so it re-evaluates the whole state rather than just the
        /// property that changed.
        /// </summary>
        static void OnStateChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((PhoneSearchMainPage)sender).UpdatePageState();
        }

        /// <summary>
        /// ShopState Shop takes priority over any search state. For example, ShopState Shop with
        /// SearchState NotFound still shows the content view. With ShopState not Shop and
        /// SearchState NotFound, only the not-found view shows.
        /// </summary>
        void UpdatePageState()
        {
            if (ShopState == ShopPageState.Shop || SearchState == SearchState.Normal)
            {
                contentView.IsVisible = true;
                notFoundView.IsVisible = false;
                searchingView.IsVisible = false;
            }
            else if (SearchState == SearchState.NotFound)
            {
                contentView.IsVisible = false;
                notFoundView.IsVisible = true;
                searchingView.IsVisible = false;
            }
            else if (SearchState == SearchState.Searching || SearchState == SearchState.NotStarted)
            {
                contentView.IsVisible = false;
                notFoundView.IsVisible = false;
                searchingView.IsVisible = true;
            }
        }

        class SearchingView : StackLayout
        {
            public SearchingView()
            {
                Padding = General.LeftRightPadding;
                Spacing = General.DoubleSpacing;

                var search = new ActivityIndicator
                {
                    IsRunning = true,
                };

                var label = new ExtLabel
                {
                    Text = Localization.AppResources.Searching,
                    FontSize = Fonts.MediumFontSize,
                    FontFamily = Fonts.BoldFont,
                    TextColor = Themes.GreyFontColor,
                    HorizontalTextAlignment = TextAlignment.Center,
                };

                Children.Add(search);

                Children.Add(label);
            }
        }

        class NotFoundView : AbsoluteLayout
        {
            public NotFoundView()
            {
                // boardWidth (W * 0.02125, where W is SubPage.Width) sets the gap between image
                // and label and half the side of the rotated square. With W = 320 it is 6.8.
                double boardWidth = SubPage.Width * 0.17 / 8;

                var contentBounds = new Rectangle
                {
                    Left = SubPage.Width * 0.070,
                    Top = 0,
                    Width = SubPage.Width * 0.300,
                    Height = SubPage.Width * 0.425,
                }; 

                // The label starts one boardWidth right of the image and sits slightly above the
                // image's centre. With W = 320 the image spans x 22.4 to 118.4 with centre y 68,
                // and the label's left is 125.2 and its top is 34.
                var labelBounds = new Rectangle
                {
                    Left = contentBounds.Right  + boardWidth,
                    Top = contentBounds.Center.Y - SubPage.Width * 0.085 - boardWidth,
                    Width = SubPage.Width * 0.556,
                    Height = SubPage.Width * 0.170,
                };

                // The square's centre lands 2 units inside the label's left edge, at the label's
                // vertical centre. Rotated 45 degrees, its left half sticks out toward the image
                // as a triangle. With W = 320 it is 13.6 square at (120.4, 54.4).
                var boxBounds = new Rectangle
                {
                    Left = labelBounds.Left - boardWidth + 2,
                    Top = labelBounds.Center.Y - boardWidth,
                    Width = boardWidth * 2,
                    Height = boardWidth * 2,
                };

                var error = new Image
                {
                    HeightRequest = SubPage.Width * 0.425,
                    WidthRequest = SubPage.Width * 0.300,
                    Source = "ico_ziggy_sad.png",
                };

                var notFound = new ExtLabel
                {
                    BackgroundColor = Const.Themes.ReviewBackColor,
                    FontSize = Fonts.MediumFontSize,
                    FontFamily = Fonts.RegularFont,
                    TextColor = Themes.DarkFontColor,
                    HeightRequest = labelBounds.Height,
                    WidthRequest = labelBounds.Width,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = Localization.AppResources.SearchNotFound,
                };

                var box = new BoxView
                {
                    Color = Const.Themes.ReviewBackColor,
                    Rotation = 45,
                    WidthRequest = boxBounds.Width,
                    HeightRequest = boxBounds.Height,
                };

                // Rounds the label's corners with half the general spacing.
                RoundedCornerEffect.SetRadius(notFound, General.Spacing / 2);


                Children.Add(error, contentBounds, AbsoluteLayoutFlags.None);
                Children.Add(box, boxBounds, AbsoluteLayoutFlags.None);

                // The label is added after the box so that it draws over the box's right half,
                // leaving only the pointed left half visible.
                Children.Add(notFound, labelBounds, AbsoluteLayoutFlags.None);
            }
        }
    }

    class PhoneSearchMainPageContent : NativeContentView<SearchMainViewModel> { }
}
