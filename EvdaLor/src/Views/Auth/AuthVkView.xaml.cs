/*
 * Runs an in-app login: a full-screen web view opens the social API's user authorization page, and
 * an activity indicator shows while the view model's IsBusy is true. Before each navigation, the
 * API checks the target URL for an authorization response; on a match, the user id and access
 * token are stored, and that navigation is cancelled. After a navigation, busy is cleared, and if
 * the last check matched, the bound login command runs with those credentials.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Controls;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.ViewModels.Auth;
using Xamarin.Forms;

namespace EvdaLor.Views.Auth
{
    internal class AuthVkView : SubPageView
    {
        private string userId;
        private string accessToken;
        /// <summary>
        /// Set by the Navigating handler and read by the Navigated handler, so it reflects only the
        /// most recently checked URL.
        /// </summary>
        private bool success;
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof (ICommand), typeof (AuthVkView), null, BindingMode.OneWay);
        private readonly ISocialApi api = SocialApiFactory.GetApi(AuthType.BelmeMex);

        public AuthVkView()
        {
            IsFullScreen = true;

            var topBar = new SubPageTopBarView();
            var webView = new WebView { Source = api.UserAuthUrl };
            var indicator = new ActivityIndicator();

            topBar.Content = new ExtLabel { FontSize = Const.Fonts.HeaderSingleLineFontsSize, Style = (Style)Application.Current.Resources["RoboLight"] };
            // Ties Command to the view model's LoginCommand, so the binding context is expected to
            // be an AuthVkViewModel.
            this.SetBinding<AuthVkViewModel>(CommandProperty, vm => vm.LoginCommand);
            indicator.SetBinding<AuthVkViewModel>(IsVisibleProperty, vm => vm.IsBusy);
            indicator.SetBinding<AuthVkViewModel>(ActivityIndicator.IsRunningProperty, vm => vm.IsBusy);

            Children.Add(topBar);
            Children.Add(webView, Const.SubPage.FullScreenPageContentBounds, Const.SubPage.Flags);
            Children.Add(indicator, Const.SubPage.ActivityBounds, Const.SubPage.ActivityFlags);

            webView.Navigating += WebViewOnNavigating;
            webView.Navigated += WebViewOnNavigated;
        }

        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private async void WebViewOnNavigated(object sender, WebNavigatedEventArgs webNavigatedEventArgs)
        {
            var vm = BindingContext as AuthVkViewModel;
            if (vm != null)
                vm.IsBusy = false;

            if (!success)
                return;

            await Task.Delay(150);

            // User id comes first and the access token second; CanExecute is asked with the same
            // tuple, and nothing runs if Command is null.
            var tmp = Tuple.Create(userId, accessToken);
            if (Command?.CanExecute(tmp) ?? false)
                Command?.Execute(tmp);
        }

        private void WebViewOnNavigating(object sender, WebNavigatingEventArgs args)
        {
            // Each navigation overwrites all three fields, and a matching URL is cancelled so the
            // web view does not load it.
            success = api.CheckUserAuthResponse(args.Url, out userId, out accessToken);
            args.Cancel = success;
        }
    }
}
