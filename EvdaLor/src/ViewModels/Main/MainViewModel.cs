/*
 * Acts as the root view model of the main screen and drives section navigation through the main
 * page navigator. Once a page presenter is assigned, the navigator is initialized with it and the
 * initial section opens. Show and hide lifecycle calls go to the view model of the active
 * section's current page, and the notification service is told when the main screen shows or
 * hides. ReloadDataAysnc checks authentication, initializes the content and subscription services
 * on the first load, then shows a dialog for each new achievement in turn. Expired subscription
 * notifications reach the view through a delegate that sets ExpiredNotifications.
 */
using Autofac;

using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvdaLor.ViewModels.Main
{
    class MainViewModel : ViewModelBase, IBackButtonHandler
    {
        public IPagePresenter PagePresenter
        {
            get { return pagePresenter; }
            set 
            { 
                SetProperty(ref pagePresenter, value);

                // Assigning null stores it but skips navigator setup. A non-null presenter
                // initializes the navigator and opens the initial section.
                if (value == null)
                    return;

                uiFacadeService.MainPageNavigator.Initialize(value);
                OnExecutedChangeSection(sectionConfig.InitialSection);
            }
        }

        public List<SubscriptionExpiredNotification> ExpiredNotifications
        {
            get { return expiredNotifications; }
            set { SetProperty (ref expiredNotifications, value); }
        }

        public ObservableCollection<ISection> Sections
        {
            get { return sections; }
            set { SetProperty(ref sections, value); }
        }


        public ICommand ChangeSectionCommand
        {
            get
            {
                return changeSectionCommand ?? (changeSectionCommand = new AsyncCommand<ISection>(OnExecutedChangeSection));
            }
        }

        public ICommand PopToRootCommand
        {
            get
            {
                return popToRootCommand ?? (popToRootCommand = new AsyncCommand(OnExecutedPopToRoot));
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new AsyncCommand(OnExecutedBack, CanExecuteBack));
            }
        }


        private IPagePresenter pagePresenter;
        private List<SubscriptionExpiredNotification> expiredNotifications;
        private ObservableCollection<ISection> sections;
        private readonly IUIFacadeService uiFacadeService;
        private readonly IDeviceScreenManager screenManager;
        private readonly IThemeRepository themeRepository;
        private readonly IUIActionsSerivice uiActionsSerivice;
        private readonly IUserService userService;
        private readonly IPrivateContentService privateContentService;
        private readonly NotificationService notificetionService;
        private readonly ISubscriptionService subscriptionService;
        private readonly IScreenSectionConfig sectionConfig;
        /// <summary>
        /// Starts at NotLoaded, becomes Loading for the first reload, and Loaded after a reload
        /// completes. A failed first load returns it to NotLoaded so the next call initializes
        /// again.
        /// </summary>
        private LoadState loadingState;
        private ICommand changeSectionCommand;
        private ICommand popToRootCommand;
        private ICommand backCommand;




        public MainViewModel(
            IUIFacadeService uiFacadeService, 
            IDeviceScreenManager screenManager,
            IThemeRepository themeRepository,
            IUIActionsSerivice uiActionsSerivice,
            IUserService userService,
            IPrivateContentService privateContentService,
            NotificationService notificetionService,
            ISubscriptionService subscriptionService
            )
        {
            this.uiFacadeService = uiFacadeService;
            this.screenManager = screenManager;
            this.themeRepository = themeRepository;
            this.uiActionsSerivice = uiActionsSerivice;
            this.userService = userService;
            this.privateContentService = privateContentService;
            this.notificetionService = notificetionService;
            this.subscriptionService = subscriptionService;

            sectionConfig = ScreenSectionConfig.Instance;

            loadingState = LoadState.NotLoaded;

            notificetionService.SetDisplayNotificationDelegate (notifications => {
                ExpiredNotifications = notifications;
            });

            Sections = new ObservableCollection<ISection>(sectionConfig.Sections);
        }


        public override async void OnWillShow(bool isFirstTime)
        {
            ConfigureScreen();

            if (isFirstTime)
                privateContentService.Initialize(userService.GetMyData(), userService.GetMySettings());
            
            // IsBusy is true after the first show and stays true until ReloadDataAysnc clears it.
            // While it is set, OnExecutedChangeSection ignores section changes.
            IsBusy = isFirstTime;

            GetTopViewModel()?.OnWillShow(isFirstTime);
            await subscriptionService.Initialize();
        }
        
        public override async Task ReloadDataAysnc()
        {
            // Only a reload started from NotLoaded sets Loading. So this guard drops overlapping
            // calls during the first load, and later calls skip service initialization.
            if (loadingState == LoadState.Loading)
                return;

            if (loadingState == LoadState.NotLoaded)
                loadingState = LoadState.Loading;
            
            try
            {
                await userService.CheckAuthAsync();
                if (loadingState == LoadState.Loading)
                {
                    var user = userService.GetMyData();
                    // Initialization runs on a background thread here, unlike the synchronous call
                    // in OnWillShow on first show.
                    await Task.Run(() => privateContentService.Initialize(user, userService.GetMySettings()));
                    await subscriptionService.Initialize();
                }

                if (userService.IsLoggedIn)
                {
                    var newAchievements = await themeRepository.GetNewAchievementsAsync();
                    if (newAchievements.Count > 0) {
                        foreach (var achievement in newAchievements) {
                            // Dialogs are awaited one at a time, so each new achievement is shown
                            // after the previous dialog completes.
                            await uiFacadeService.DialogService.DisplayDialogAsync<AchievementNewViewModel>(vm => {
                                vm.Achievement = achievement;
                            });
                        }
                        // The current achievements are requested only after at least one new
                        // achievement has been shown.
                        await themeRepository.GetMyActualAchieventsAsync();
                    }
                }
            }
            catch
            {
                // The failure is rethrown to the caller after the busy flag is cleared and the
                // state is rolled back.
                if (loadingState == LoadState.Loading)
                    loadingState = LoadState.NotLoaded;
                IsBusy = false;
                throw;
            }
            IsBusy = false;
            loadingState = LoadState.Loaded;

            // Notifications are triggered here after a successful reload, and from OnDidShow on
            // later shows once the state is Loaded.
            notificetionService.OnMainScreenDidShow();
        }



        public override void OnDidShow()
        {
            GetTopViewModel()?.OnDidShow();
            if (loadingState == LoadState.Loaded)
            {
                notificetionService.OnMainScreenDidShow();
            }
        }

        public override void OnWillHide()
        {
            notificetionService.OnMainScreenWillHide();
            screenManager.HideKeyboard();
            GetTopViewModel()?.OnWillHide();
        }

        public override void OnDidHide()
        {
            GetTopViewModel()?.OnDidHide();
        }

        private void ConfigureScreen()
        {
            screenManager.ShowCarrier();
            screenManager.SetScreenshotEnabled(true);

            if (Const.General.IsPhone)
                screenManager.LockOrientation(ScreenOrientation.Portrait);
            else
                screenManager.UnlockOrientation();
        }






        //    COMMANDS



        private Task OnExecutedBack()
        {
            // The current page's BackCommand is preferred. If the page has none, or is not an
            // ISubPageViewModel, the section pops to its root instead.
            var command = (uiFacadeService.MainPageNavigator.ActiveSection.CurrentPage.View?.ViewModel as ISubPageViewModel)?.BackCommand;
            if (command == null)
                return OnExecutedPopToRoot();

            // An AsyncCommandBase is executed through its task-returning Execute so the caller can
            // await it. Any other ICommand runs synchronously and a completed task is returned.
            var asyncCommand = command as AsyncCommandBase;
            if (asyncCommand != null)
                return asyncCommand.Execute(null);

            command.Execute(null);
            return Task.FromResult(true);
        }

        private bool CanExecuteBack()
        {
            return uiFacadeService.MainPageNavigator.CanPopScreen();
        }

        private async Task OnExecutedChangeSection(ISection section)
        {
            Logger.Debug("MainViewModel", "OnExecutedChangeSection");
            // Section changes are dropped while IsBusy is set, which includes the first-show
            // period before the first reload finishes.
            if (IsBusy)
                return;

            IsBusy = true;

            // Selecting the section that is already active pops it to its root. Any other section
            // is opened, with a flag that tells whether it is the configured initial section.
            if (uiFacadeService.MainPageNavigator.ActiveSection == section)
            {
                await uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
            }
            else
            {
                await uiFacadeService.MainPageNavigator.ChangeSectionAsync(section, sectionConfig.InitialSection == section);
            }

            IsBusy = false;
        }

        private Task OnExecutedPopToRoot()
        {
            return uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
        }

        public bool BackButtonPressed()
        {
            // Returning true reports the hardware back press as handled. The pop is started but
            // not awaited. When nothing can be popped, false leaves the press to the caller.
            if (uiFacadeService.MainPageNavigator.CanPopScreen())
            {
                uiFacadeService.MainPageNavigator.PopScreenAsync();
                return true;
            }
            return false;
        }


        private enum LoadState
        {
            NotLoaded, Loaded, Loading
        }

        private IViewModel GetTopViewModel() {
            return uiFacadeService.MainPageNavigator.ActiveSection?.CurrentPage?.View?.ViewModel;
        }

    }
}
