/*
 * Sets up the application: the constructor builds an Autofac container through Bootstrapper, then
 * starts the app with MainViewModel as the first view model. Before the container is built, view
 * models are mapped to pages and services are registered, and both steps branch on phone versus
 * tablet and on iOS versus Android. The resolved user service and network connection manager are
 * kept in fields. Static properties read them through Application.Current, so code elsewhere can
 * get the user id, device info and network state without being injected. The lifecycle overrides
 * start or stop a periodic GC logger and broadcast a MessagingCenter message with the App as
 * sender.
 */
using System;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Services.DataAggregators;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Reader;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Views.Auth;
using EvdaLor.Views.Main;
using EvdaLor.Views.Main.Phone;
using EvdaLor.Views.Main.Tablet;
using Xamarin.Forms;
using EvdaLor.Views.Dialogs;
using EvdaLor.ViewModels.Auth;
using EvdaLor.Localization;
using EvdaLor.Views.Reader;
using EvdaLor.Views.Profile;
using EvdaLor.Models;

namespace EvdaLor
{
	public partial class App : Application
	{
		/// <summary>
		/// Resolved once from the container in the constructor. It backs the static UserId and
		/// supplies the saved language setting.
		/// </summary>
		private readonly IUserService userService;
		/// <summary>
		/// Resolved in the constructor; the static NetworkState reads its CurrentState.
		/// </summary>
		private readonly INetworkConnectionManager connectionManager;
		/// <summary>
		/// Device description passed in by the platform project. Its IsPhone flag chooses phone or
		/// tablet registrations, and the static DeviceInfo property exposes it.
		/// </summary>
		private readonly DeviceInfo info;
		/// <summary>
		/// Delegate supplied by the platform project and invoked by Restart. It may be null, which
		/// Restart tolerates.
		/// </summary>
		private readonly Action restart;
		/// <summary>
		/// Created with a 60-second span and Logger.LogGC. It is started in OnStart and OnResume
		/// and stopped in OnSleep, so it only runs while the app is in the foreground.
		/// </summary>
		private readonly UpdateChecker gcLogger = new UpdateChecker ( TimeSpan.FromSeconds ( 60 ), Logger.LogGC );

		/// <summary>
		/// Order matters here: every registration must happen before Build, and the language is set
		/// from the user's settings before InitializeComponent and StartApp run.
		/// </summary>
		public App(DeviceInfo info, Action restart, params Autofac.Core.IModule[] platformModules)
		{
			this.info = info;
			this.restart = restart;

			// Runs before any registration or resolution, using the same device info the
			// registrations branch on.
			Const.General.Initialize(info);

			// The platform's Autofac modules go into the bootstrapper, alongside the shared
			// registrations added below.
			var builder = new Bootstrapper ( platformModules );
			RegisterViews(builder, info.IsPhone);
			RegisterServices(builder, info.IsPhone);
			var buildContext = builder.Build();

			// IUserService is registered with SingleInstance, so this is the same instance every
			// other component receives.
			userService = buildContext.Resolve<IUserService>();
			connectionManager = buildContext.Resolve<INetworkConnectionManager>();
			LanguageHelper.SetLanguage(userService.GetMySettings().Language);

			InitializeComponent();
			// Hands this App and the built container to the bootstrapper, with MainViewModel as
			// the starting view model.
			builder.StartApp<MainViewModel>(this, buildContext);
		}

		/// <summary>
		/// These accessors cast Application.Current directly. If Current is null or not an App,
		/// they throw instead of returning a default.
		/// </summary>
		public static int UserId => ((App) Application.Current).userService.UserId;
		public static DeviceInfo DeviceInfo => ((App) Current).info;
		public static NetworkState NetworkState => ((App) Current).connectionManager.CurrentState;

		/// <summary>
		/// Uses an as-cast and null-conditional calls. When Current is not an App or no restart
		/// delegate was given, the call does nothing.
		/// </summary>
		public static void Restart()
		{
			(Current as App)?.restart?.Invoke();
		}

		/// <summary>
		/// Forwards to the static NetworkService.NotificationToken, so the token can be set before
		/// any NetworkService instance is resolved.
		/// </summary>
		public static string NotificationToken
		{
			get => NetworkService.NotificationToken;
			set => NetworkService.NotificationToken = value;
		}

		/// <summary>
		/// The form factor picks phone or tablet pages for the main tab view models. On iOS,
		/// iOSShopViewModel gets a page instead of ShopViewModel, so only one of the two shop view
		/// models is mapped on each platform.
		/// </summary>
		private void RegisterViews(Bootstrapper bootstrapper, bool isPhone)
		{
			if (isPhone) // Map main view models to Phone pages
			{
				bootstrapper.RegiterView<MainViewModel, PhoneMainPage>();
				bootstrapper.RegiterView<StartViewModel, PhoneStartPage>();
				if (Device.OS == TargetPlatform.iOS)
					bootstrapper.RegiterView<iOSShopViewModel, PhoneiOSShopPage>();
				else
					bootstrapper.RegiterView<ShopViewModel, PhoneShopPage>();
				bootstrapper.RegiterView<LibraryViewModel, PhoneLibraryPage>();
				bootstrapper.RegiterView<MyProfileRootViewModel, PhoneProfilePage>();
				// HeroViewModel uses LeaderboardPage on both phone and tablet.
				bootstrapper.RegiterView<HeroViewModel, LeaderboardPage>();
			}
			else // Map main view moedls to Tablet pages
			{
				bootstrapper.RegiterView<MainViewModel, TabletMainView>();
				bootstrapper.RegiterView<StartViewModel, TabletStartPage>();
				if (Device.OS == TargetPlatform.iOS)
					bootstrapper.RegiterView<iOSShopViewModel, TabletiOSShopPage> ();
				else
					bootstrapper.RegiterView<ShopViewModel, TabletShopPage>();
				bootstrapper.RegiterView<LibraryViewModel, TabletLibraryPage>();
				bootstrapper.RegiterView<MyProfileRootViewModel, TabletProfilePage>();
				bootstrapper.RegiterView<HeroViewModel, LeaderboardPage> ();
			}

			// Main
			bootstrapper.RegiterView<AuthVkViewModel, AuthVkView>();
			bootstrapper.RegiterView<WriteCommentViewModel, WriteCommentPage>();

			bootstrapper.RegiterView<NewsDetailsViewModel, NewsDetailsPage>();
			bootstrapper.RegiterView<SingleViewModel, SinglePage>();

			bootstrapper.RegiterView<ShopSeriesViewModel, SeriesShopPage>();
			bootstrapper.RegiterView<LibrarySeriesViewModel, SeriesLibraryPage>();
			bootstrapper.RegiterView<SinglesGaleryViewModel, AllSinglesPage>();
			bootstrapper.RegiterView<AllSeriesViewModel, AllSeriesPage>();
			bootstrapper.RegiterView<SinglePreviewViewModel, SinglePreviewPage>();
			bootstrapper.RegiterView<NewsPreviewViewModel, NewsPreviewPage>();
			bootstrapper.RegiterView<SearchViewModel, SearchPage>();
			// Only the iOS and Android branches are given. On any other platform,
			// WriteReviewViewModel has no page mapped.
			Device.OnPlatform(
				iOS: () =>
				{
					bootstrapper.RegiterView<WriteReviewViewModel, WriteReviewPage>();
				},
				Android: () =>
				{
					bootstrapper.RegiterView<WriteReviewViewModel, DroidWriteReviewPage>();
				});

            // Auth
            bootstrapper.RegiterView<LoginViewModel, LoginView>();
			bootstrapper.RegiterView<RegisterViewModel, RegisterView>();
			bootstrapper.RegiterView<RecoveryViewModel, RecoveryView>();
			bootstrapper.RegiterView<CreateNameViewModel, CreateNameView>();

			// Reader
			bootstrapper.RegiterView<ReaderViewModel, ReaderView>();
			bootstrapper.RegiterView<PageCommentViewModel, CommentPage>();
			// Registered with no page, so it is resolved only as a view model in its own right.
			bootstrapper.RegisterType<ReaderPromotionViewModel>().AsSelf();
			bootstrapper.RegiterView<iOSLoginViewModel, iOSLoginView>();

            // Profile
            bootstrapper.RegiterView<MyProfileSubViewModel, NativeMyProfilePageView>();
            bootstrapper.RegiterView<ChangeEmailViewModel, ChangeEmailView>();
            bootstrapper.RegiterView<AttachEmailViewModel, AttachEmailView>();
            bootstrapper.RegiterView<ChangePasswordViewModel, ChangePasswordView>();
            bootstrapper.RegiterView<ProfileSettingsViewModel, ProfileSettingsAllView>();
            bootstrapper.RegiterView<UserProfileViewModel, NativeUserProfilePageView>();
            bootstrapper.RegiterView<NickNameViewModel, NickNameView>();
            // ChooseMyBageViewModel, ChooseSkinViewModel and ChooseBageViewModel all share
            // ChooseItemView.
            bootstrapper.RegiterView<ChooseMyBageViewModel, ChooseItemView>();
            bootstrapper.RegiterView<ChooseSkinViewModel, ChooseItemView>();
            bootstrapper.RegiterView<AchievementInProgressViewModel, AchievementInProgressView>();
            bootstrapper.RegiterView<AchievementNoProgressViewModel, AchievementNoProgressView>();
            bootstrapper.RegiterView<AchievementUnlockedViewModel, AchievementUnlockedView>();
            bootstrapper.RegiterView<AchievementNewViewModel, AchievementNewView>();
            bootstrapper.RegiterView<AllSkinsViewModel, AllSkinsView>();
            bootstrapper.RegiterView<FriendsViewModel, FriendsPage>();
            bootstrapper.RegiterView<PickAvatarViewModel, PickAvatarView>();
            bootstrapper.RegiterView<NoWifiDialogViewModel, NoWifiDialogView>();
            bootstrapper.RegiterView<ChooseBageViewModel, ChooseItemView>();

            bootstrapper.RegiterView<OkCancelOkBlueViewModel, OkCancelOkBlueView>();
            bootstrapper.RegiterView<OkCancelOkRedViewModel, OkCancelOkRedView>();
            bootstrapper.RegiterView<DeviceLimitViewModel, DeviceLimitView>();
            bootstrapper.RegiterView<DeviceDetachedViewModel, DeviceDetachedView>();
            bootstrapper.RegiterView<PasswordChangedErrorViewModel, PasswordChangedErrorView>();
            bootstrapper.RegiterView<AlertViewModel, AlertView>();
            bootstrapper.RegiterView<ReaderSettingsViewModel, ReaderSetingsView>();
            bootstrapper.RegiterView<SearchSettingsViewModel, SearchSettingsView>();

            bootstrapper.RegiterView<SupportMessageViewModel, SupportMessagePage>();
            bootstrapper.RegiterView<PickAvatarDialogViewModel, PickAvatarDialogView>();
            bootstrapper.RegiterView<SupprotMessageDialogViewModel, SupportMessageDialogView>();

            bootstrapper.RegiterView<GameAttachDialogViewModel, GameAttachDialogView>();

            // The widgets are registered without SingleInstance, so Autofac creates a new instance
            // on each resolve. GameWidget is the exception: it is shared.
            bootstrapper.RegisterType<SingleWidget>().AsSelf();
            bootstrapper.RegisterType<ShelfWidget>().AsSelf();
            bootstrapper.RegisterType<SeriesWidget>().AsSelf();
            bootstrapper.RegisterType<FeaturedWidget>().AsSelf();
            bootstrapper.RegisterType<QuestWidget>().AsSelf();
            bootstrapper.RegisterType<GameWidget>().AsSelf().SingleInstance();
        }

        /// <summary>
        /// Nearly every service is a singleton behind its interface. The modal navigation provider
        /// is chosen per OS, again with only iOS and Android branches.
        /// </summary>
        private void RegisterServices(Bootstrapper bootstrapper, bool isPhone)
		{
			Device.OnPlatform(
				iOS: () =>
				{
					bootstrapper.RegisterType<DefaultModalNaviationProvider> ().As<IModalNaviationProvider> ().SingleInstance ();
				},
				Android: () =>
				{
					bootstrapper.RegisterType<DroidModalNavigationProvider> ().As<IModalNaviationProvider> ().SingleInstance ();
				});
            bootstrapper.RegisterType<DialogService>().As<IDialogService>().SingleInstance();
            bootstrapper.RegisterType<NetworkService>().As<INetworkService>().SingleInstance();
            bootstrapper.RegisterType<ContentService>().As<IContentService>().SingleInstance();
            bootstrapper.RegisterType<PrivateContentService>().As<IPrivateContentService>().SingleInstance();
            bootstrapper.RegisterType<UIActionsSerivice>().As<IUIActionsSerivice>().SingleInstance();
            bootstrapper.RegisterType<AutofacViewFactory>().As<IViewFactory>().SingleInstance();
            bootstrapper.RegisterType<LayoutFactory>().As<ILayoutFactory>().SingleInstance();
            bootstrapper.RegisterType<ViewModelFactory>().As<IViewModelFactory>().SingleInstance();

            // As with the pages, phone and tablet get different navigation animation selectors.
            if (isPhone)
                bootstrapper.RegisterType<PhoneNavigationAnimationSelector>().As<INavigationAnimatonSelector>().SingleInstance();
            else
                bootstrapper.RegisterType<TabletNavigationAnimationSelector>().As<INavigationAnimatonSelector>().SingleInstance();

            bootstrapper.RegisterType<ModalNavigator>().As<IModalNavigator>().SingleInstance();
            bootstrapper.RegisterType<MainPageNavigator>().As<IMainPageNavigator>().SingleInstance();
            bootstrapper.RegisterType<UIFacadeService>().As<IUIFacadeService>().SingleInstance();
            bootstrapper.RegisterType<SearchService>().As<ISearchService>().SingleInstance();
            bootstrapper.RegisterType<RemoteRepository>().As<IRemoteRepository>().SingleInstance();
            bootstrapper.RegisterType<LocalRepository>().As<ILocalRepository>().SingleInstance();
            bootstrapper.RegisterType<UserService>().As<IUserService>().SingleInstance();
            bootstrapper.RegisterType<SocialService>().As<ISocialService>().SingleInstance();
            bootstrapper.RegisterType<FileManager>().As<IFileManager>().SingleInstance();
            bootstrapper.RegisterType<ContentItemsNavigator>().As<IContentItemsNavigator>().SingleInstance();
            bootstrapper.RegisterType<ThemeRepository>().As<IThemeRepository>().SingleInstance();
            bootstrapper.RegisterType<LayoutConfigRepository>().As<ILayoutConfigRepository>().SingleInstance();
            bootstrapper.RegisterType<FriendsService>().As<IFriendsService>().SingleInstance();
            bootstrapper.RegisterType<LeaderBoardService>().As<ILeaderBoardService>().SingleInstance();
            bootstrapper.RegisterType<PageCommentService>().As<IPageCommentService>().SingleInstance();
            // Registered AsSelf, so consumers must depend on the concrete FreeComicsService type.
            // The same applies to the other AsSelf registrations below.
            bootstrapper.RegisterType<FreeComicsService>().AsSelf().SingleInstance();

            // Only iOS gets the real SubscriptionService; every other platform gets
            // EmptySubscriptionService. BundleService is registered identically in both branches.
            if(Device.OS == TargetPlatform.iOS)
            {
                bootstrapper.RegisterType<SubscriptionService>().As<ISubscriptionService>().SingleInstance();
                bootstrapper.RegisterType<BundleService>().As<IBundleService>().SingleInstance();
            }
            else
            {
                bootstrapper.RegisterType<EmptySubscriptionService>().As<ISubscriptionService>().SingleInstance();
                bootstrapper.RegisterType<BundleService>().As<IBundleService>().SingleInstance();
            }

            bootstrapper.RegisterType<InAppManager>().AsSelf().SingleInstance();

            bootstrapper.RegisterType<SeriesDataAggregator>().AsSelf().SingleInstance();
            // AutoActivate makes Autofac create this singleton as soon as the container is built,
            // even if nothing ever asks for it.
            bootstrapper.RegisterType<NewsNotificationService>().AsSelf().SingleInstance().AutoActivate();
            bootstrapper.RegisterType<PurchaseFacadeService>().AsSelf().SingleInstance();
            bootstrapper.RegisterType<PurchaseService>().AsSelf().SingleInstance();

            bootstrapper.RegisterType<ReaderPromotionService>().AsSelf().SingleInstance();

            bootstrapper.RegisterType<GameIntegrationService>().As<IGameIntegrationService>().SingleInstance();
		}

        /// <summary>
        /// Called When App Starts
        /// </summary>
        protected override void OnStart()
        {
            // The logger starts before the "AppStarted" message goes out. Subscribers must
            // subscribe with App as the sender type to receive it.
            gcLogger.StartAutoUpdate();
            MessagingCenter.Send(this, "AppStarted");
        }

        /// <summary>
        /// Called When App Sleeps
        /// </summary>
        protected override void OnSleep()
        {
            // Stopping the logger here keeps it from running while the app is suspended.
            // "AppSuspended" is then sent with App as sender.
            gcLogger.StopAutoApdate();
            MessagingCenter.Send(this, "AppSuspended");
        }

        /// <summary>
        /// Called when App Resumes
        /// </summary>
        protected override void OnResume()
        {
            // Restarts the logger stopped in OnSleep before announcing "AppResumed".
            gcLogger.StartAutoUpdate();
            MessagingCenter.Send(this, "AppResumed");
        }
    }
}
