using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Auth;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
	/// <summary>
	/// The facade's navigators plus the prompts many screens share: sign in before an action that
	/// needs an account, and the Wi-Fi-only notice before a download. It also holds the command of
	/// the top bar's search button, which opens the search screen.
	/// </summary>
	internal class UIActionsSerivice : IUIActionsSerivice
	{
		/// <summary>
		/// The last built service, for the static search command; it is a single instance, built
		/// with the main view model at start, before any top bar can be tapped.
		/// </summary>
		private static UIActionsSerivice instance;
		private static ICommand searchCommand;

		private readonly IUIFacadeService uiFacadeService;
		private readonly IUserService userService;
		private readonly INetworkConnectionManager connectionManager;

		public UIActionsSerivice(IUIFacadeService uiFacadeService,
								 IUserService userService,
								 INetworkConnectionManager connectionManager)
		{
			this.uiFacadeService = uiFacadeService;
			this.userService = userService;
			this.connectionManager = connectionManager;
			instance = this;
		}

		/// <summary>
		/// Opens the search screen on the active section; does nothing while no service is built.
		/// </summary>
		public static ICommand SearchCommand
		{
			get { return searchCommand ?? (searchCommand = new AsyncCommand(OnExecutedSearch)); }
		}

		public IDialogService DialogService => uiFacadeService.DialogService;
		public IMainPageNavigator MainPageNavigator => uiFacadeService.MainPageNavigator;
		public IContentItemsNavigator ContentItemsNavigator => uiFacadeService.ContentItemsNavigator;

		/// <summary>
		/// A signed-in user passes at once. Otherwise the sign-in screens open as a sub stack (the
		/// iOS hub on iOS, the e-mail and social login elsewhere) and the result is the one they
		/// report when they close: true only after a finished sign-in.
		/// </summary>
		public async Task<bool> TryAuthAsync()
		{
			if (userService.IsLoggedIn)
			{
				return true;
			}

			if (Device.OS == TargetPlatform.iOS)
			{
				var iOSLogin = await MainPageNavigator.PushSubStackAsync<iOSLoginViewModel>();
				return await AfterClosing(iOSLogin != null && await iOSLogin.GetResultAsync);
			}

			// Null when the push was dropped by the navigation throttle; that counts as not
			// signed in.
			var login = await MainPageNavigator.PushSubStackAsync<LoginViewModel>();
			return await AfterClosing(login != null && await login.GetResultAsync);
		}

		/// <summary>
		/// The sign-in screens report as they start closing, and what asked for the sign-in navigates
		/// next, which the navigator drops while the closing runs: a sign-in waits for it to end.
		/// </summary>
		private async Task<bool> AfterClosing(bool signedIn)
		{
			while (signedIn && MainPageNavigator.IsNavigating)
				await Task.Delay((int)Const.General.AnimationDuration);
			return signedIn;
		}

		/// <summary>
		/// False, after the Wi-Fi notice (whose button leads to the settings), when the user allows
		/// downloads over Wi-Fi only and the device is on a mobile network, since nothing would be
		/// downloaded then. Otherwise true at once; with no network at all the reader still shows
		/// the pages already on the device.
		/// </summary>
		public async Task<bool> ShowDownloadDialogAsync()
		{
			var settings = userService.GetMySettings();
			if (settings.ContentDownloadWifiOnly && connectionManager.CurrentState == NetworkState.Carrier)
			{
				await DialogService.DisplayDialogAsync<NoWifiDialogViewModel>();
				return false;
			}

			return true;
		}

		private static Task OnExecutedSearch()
		{
			if (instance == null)
			{
				Logger.Error("no UIActionsSerivice built", "SearchCommand");
				return Task.FromResult(true);
			}

			return instance.MainPageNavigator.PushScreenAsync<SearchViewModel>();
		}
	}
}
