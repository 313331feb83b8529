using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Profile
{
    /// <summary>
    /// The settings page of the signed-in user: personal data (sent by SaveCommand), the linked
    /// sign-ins (e-mail, VK, Facebook), the language, the device settings (Wi-Fi-only downloads,
    /// the game widget; stored at once) and the notifications (per series and the newsletter,
    /// sent by SaveCommand). The opener hands over the user data with SetUserData.
    /// </summary>
    class ProfileSettingsViewModel : SubPageViewModel
    {
        /// <summary>
        /// The navigator drops a request made within this time of the one before.
        /// </summary>
        private static readonly TimeSpan NavigationDelay = TimeSpan.FromMilliseconds(250);

        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        private readonly NewsNotificationService newsNotificationService;
        private readonly IPrivateContentService privateContentService;
        private readonly SocialNetworkAuthorizer vkAuthorizer;
        private readonly SocialNetworkAuthorizer fbAuthorizer;
        private readonly UserSettings settings;

        /// <summary>
        /// The notification states as read, so that only what the user changed is sent.
        /// </summary>
        private readonly Dictionary<int, bool> loadedNotifications = new Dictionary<int, bool>();
        private bool loadedMonthlyUpdate;

        private string firstname;
        private string familyname;
        private DateTime? birthdate;
        private string city;
        private string email;
        private AuthType authType;
        private Language language;
        private UICollection<NotificationItem> notifications;
        private bool monthlyUpdate;

        private ICommand saveCommand;
        private ICommand setLanguageCommand;
        private ICommand attachEmailCommand;
        private ICommand attachVkCommand;
        private ICommand attachFbCommand;
        private ICommand detachVkCommand;
        private ICommand detachFbCommand;
        private ICommand changeEmailCommand;
        private ICommand changePasswordCommand;
        private ICommand logoutCommand;

        public ProfileSettingsViewModel(IUIFacadeService uiFacadeService,
                                        IUserService userService,
                                        NewsNotificationService newsNotificationService,
                                        IPrivateContentService privateContentService,
                                        IBelmeMexSdk belmeMexSdk,
                                        IFacebookSdk facebookSdk)
            : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
            this.newsNotificationService = newsNotificationService;
            this.privateContentService = privateContentService;

            // Attaching to an account with no login at all signs in with the network instead
            // (UserService.AttachLoginAsync); a refusal is shown by the authorizer.
            vkAuthorizer = new SocialNetworkAuthorizer(belmeMexSdk, uiFacadeService, AuthType.BelmeMex, userService.AttachLoginAsync, OnAttachSuccess);
            fbAuthorizer = new SocialNetworkAuthorizer(facebookSdk, uiFacadeService, AuthType.Facebook, userService.AttachLoginAsync, OnAttachSuccess);

            settings = userService.GetMySettings();
            language = settings.Language;
            Notifications = new UICollection<NotificationItem>();
        }

        #region Personal data

        public string Firstname
        {
            get { return firstname; }
            set
            {
                SetProperty(ref firstname, value);
                OnPropertyChanged(nameof(Fullname));
            }
        }

        public string Familyname
        {
            get { return familyname; }
            set
            {
                SetProperty(ref familyname, value);
                OnPropertyChanged(nameof(Fullname));
            }
        }

        public DateTime? Birthdate
        {
            get { return birthdate; }
            set
            {
                SetProperty(ref birthdate, value);
                OnPropertyChanged(nameof(Age));
            }
        }

        public string City
        {
            get { return city; }
            set { SetProperty(ref city, value); }
        }

        /// <summary>
        /// The name as the VK block shows it.
        /// </summary>
        public string Fullname => $"{Firstname} {Familyname}".Trim();

        /// <summary>
        /// Full years since the birth date; empty without one.
        /// </summary>
        public string Age
        {
            get
            {
                if (Birthdate == null)
                    return null;

                var today = DateTime.Today;
                var born = Birthdate.Value.Date;
                var years = today.Year - born.Year;
                if (born > today.AddYears(-years))
                    years--;
                return years.ToString();
            }
        }

        public string Email
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }

        #endregion

        #region Sign-ins

        public bool HasEmail => authType.HasFlag(AuthType.Email);

        public bool HasVk => authType.HasFlag(AuthType.BelmeMex);

        public bool HasFb => authType.HasFlag(AuthType.Facebook);

        /// <summary>
        /// Offered whenever VK is linked; the server refuses to unlink the sign-in the account was
        /// made with, and that refusal is shown.
        /// </summary>
        public bool CanDetachVk => HasVk;

        public bool CanDetachFb => HasFb;

        #endregion

        #region Settings

        public bool OnlyWifiDownload
        {
            get { return settings.ContentDownloadWifiOnly; }
            set
            {
                if (settings.ContentDownloadWifiOnly == value)
                    return;

                // Stored at once; the file manager hears of it and holds or resumes downloads.
                settings.ContentDownloadWifiOnly = value;
                userService.SaveMySettings(settings);
                OnPropertyChanged();
            }
        }

        public bool ShowGameWidget
        {
            get { return !settings.HideGameWidget; }
            set
            {
                if (settings.HideGameWidget == !value)
                    return;

                // The start page reads it when it next loads its widgets.
                settings.HideGameWidget = !value;
                userService.SaveMySettings(settings);
                OnPropertyChanged();
            }
        }

        public Language Language
        {
            get { return language; }
            set { SetProperty(ref language, value); }
        }

        #endregion

        #region Notifications

        /// <summary>
        /// One row per series of the user's library.
        /// </summary>
        public UICollection<NotificationItem> Notifications
        {
            get { return notifications; }
            set { SetProperty(ref notifications, value); }
        }

        /// <summary>
        /// The monthly newsletter.
        /// </summary>
        public bool MonthlyUpdate
        {
            get { return monthlyUpdate; }
            set { SetProperty(ref monthlyUpdate, value); }
        }

        #endregion

        #region Commands

        public ICommand SaveCommand =>
            saveCommand ?? (saveCommand = new AsyncCommand(OnExecutedSave));

        public ICommand SetLanguageCommand =>
            setLanguageCommand ?? (setLanguageCommand = new SyncCommand<Language>(OnExecutedSetLanguage));

        public ICommand AttachEmailCommand =>
            attachEmailCommand ?? (attachEmailCommand = new AsyncCommand(OnExecutedAttachEmail));

        public ICommand AttachVkCommand =>
            attachVkCommand ?? (attachVkCommand = new AsyncCommand(OnExecutedAttachVk));

        public ICommand AttachFbCommand =>
            attachFbCommand ?? (attachFbCommand = new AsyncCommand(OnExecutedAttachFb));

        public ICommand DetachVkCommand =>
            detachVkCommand ?? (detachVkCommand = new AsyncCommand(() => DetachAsync(AuthType.BelmeMex)));

        public ICommand DetachFbCommand =>
            detachFbCommand ?? (detachFbCommand = new AsyncCommand(() => DetachAsync(AuthType.Facebook)));

        public ICommand ChangeEmailCommand =>
            changeEmailCommand ?? (changeEmailCommand = new AsyncCommand(() => uiFacadeService.MainPageNavigator.PushScreenAsync<ChangeEmailViewModel>()));

        public ICommand ChangePasswordCommand =>
            changePasswordCommand ?? (changePasswordCommand = new AsyncCommand(OnExecutedChangePassword));

        public ICommand LogoutCommand =>
            logoutCommand ?? (logoutCommand = new AsyncCommand(OnExecutedLogout));

        #endregion

        /// <summary>
        /// Fills the page from the given user data; called by the opener before the page shows.
        /// </summary>
        public void SetUserData(MyUserData userData)
        {
            if (userData == null)
                return;

            Firstname = userData.Firstname;
            Familyname = userData.Familyname;
            Birthdate = userData.Birthday;
            City = userData.City;
            SetLogins(userData);
        }

        public override async void OnWillShow(bool isFirstTime)
        {
            base.OnWillShow(isFirstTime);

            // Back from attaching or changing an e-mail or changing the password: the linked
            // sign-ins and the e-mail may have changed, which the server's profile tells.
            if (!isFirstTime)
                SetLogins(await userService.GetUserDataAsync(true));
        }

        /// <summary>
        /// Reads the library's series with their notification state, and the newsletter state.
        /// Runs when the page first shows.
        /// </summary>
        public override async Task ReloadDataAysnc()
        {
            if (!userService.IsLoggedIn)
                return;

            IsUpdating = true;

            var series = await privateContentService.GetPurchasedSeriesAsync(false);
            var subscribed = await newsNotificationService.IsNewsletterSubscribed();

            loadedNotifications.Clear();
            var items = new UICollection<NotificationItem>();
            foreach (var item in series.Where(s => s != null).OrderBy(s => s.Name))
            {
                // The server keys the subscriptions by localized series id, which is Series.Id.
                if (loadedNotifications.ContainsKey(item.Id))
                    continue;

                var isChecked = newsNotificationService.IsNeedNotification(item.Id);
                loadedNotifications[item.Id] = isChecked;
                items.Add(new NotificationItem(item.Id, item.Name, isChecked));
            }

            loadedMonthlyUpdate = subscribed;
            MonthlyUpdate = subscribed;
            Notifications = items;

            IsUpdating = false;
        }

        private void SetLogins(MyUserData userData)
        {
            authType = userData.AuthType;
            Email = userData.Email;

            OnPropertyChanged(nameof(HasEmail));
            OnPropertyChanged(nameof(HasVk));
            OnPropertyChanged(nameof(HasFb));
            OnPropertyChanged(nameof(CanDetachVk));
            OnPropertyChanged(nameof(CanDetachFb));
        }

        /// <summary>
        /// Sends the personal data, then the notification choices the user changed; the page is
        /// left once the server took the data, and stays with an alert when it did not.
        /// </summary>
        private async Task OnExecutedSave()
        {
            if (IsBusy)
                return;

            IsBusy = true;

            var data = userService.GetMyData();
            // With VK linked, the name and birth date come from VK and are not edited here.
            if (!HasVk)
            {
                data.Firstname = Firstname?.Trim();
                data.Familyname = Familyname?.Trim();
                data.Birthday = Birthdate;
            }

            var result = await userService.UpdateUserDataAsync(data);

            var changedNotifications = Notifications
                .Where(n => !loadedNotifications.ContainsKey(n.SeriesId) || loadedNotifications[n.SeriesId] != n.IsChecked)
                .Select(n => Tuple.Create(n.SeriesId, n.IsChecked))
                .ToList();
            if (changedNotifications.Count > 0 || MonthlyUpdate != loadedMonthlyUpdate)
            {
                newsNotificationService.SetNeedNotify(changedNotifications, MonthlyUpdate);
                foreach (var notification in changedNotifications)
                    loadedNotifications[notification.Item1] = notification.Item2;
                loadedMonthlyUpdate = MonthlyUpdate;
            }

            IsBusy = false;

            if (result.HasErrors)
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, result.ToString(), AppResources.Ok);
                return;
            }

            await uiFacadeService.MainPageNavigator.PopScreenAsync();
        }

        /// <summary>
        /// The texts are read as the pages are built, so the app restarts in the new language.
        /// </summary>
        private void OnExecutedSetLanguage(Language newLanguage)
        {
            if (settings.Language == newLanguage)
                return;

            settings.Language = newLanguage;
            userService.SaveMySettings(settings);
            Language = newLanguage;

            LanguageHelper.SetLanguage(newLanguage);
            App.Restart();
        }

        private Task OnExecutedAttachEmail()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<AttachEmailViewModel>();
        }

        private async Task OnExecutedAttachVk()
        {
            IsBusy = true;
            await vkAuthorizer.AuthAsync();
            IsBusy = false;
        }

        private async Task OnExecutedAttachFb()
        {
            IsBusy = true;
            await fbAuthorizer.AuthAsync();
            IsBusy = false;
        }

        /// <summary>
        /// After a social network is linked, the profile is read again from the server, since
        /// VK brings the name, birth date and city with it.
        /// </summary>
        private async Task OnAttachSuccess()
        {
            SetUserData(await userService.GetUserDataAsync(true));
        }

        private async Task DetachAsync(AuthType type)
        {
            // UserService throws for a sign-in the account does not have.
            if (IsBusy || !authType.HasFlag(type))
                return;

            IsBusy = true;
            var response = await userService.DetachLoginAsync(type);
            IsBusy = false;

            if (response.IsSuccess)
            {
                SetLogins(userService.GetMyData());
            }
            else if (!response.HasCustomDialog)
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
            }
        }

        private Task OnExecutedChangePassword()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<ChangePasswordViewModel>();
        }

        /// <summary>
        /// Signs out and leaves the page. A section whose root needs an account (the profile, the
        /// library) is left for the first section, as the navigator does for a detached device.
        /// </summary>
        private async Task OnExecutedLogout()
        {
            userService.Logout();

            var navigator = uiFacadeService.MainPageNavigator;
            if (navigator.ActiveSection.RootViewModelType.IsAssignableTo<IAuthRequest>())
            {
                await navigator.PopToRootScreenAsync();
                if (navigator.InitialSection != null && navigator.InitialSection != navigator.ActiveSection)
                {
                    await Task.Delay(NavigationDelay);
                    await navigator.ChangeSectionAsync(navigator.InitialSection);
                }
            }
            else
            {
                await navigator.PopScreenAsync();
            }
        }
    }
}
