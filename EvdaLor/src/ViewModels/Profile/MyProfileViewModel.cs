/*
 * Backs the signed-in user's own profile screen: user data, current skin and badge, and two
 * achievement lists (the Skins shelf and the Badges collection) that the view reads through a
 * ViewModelInflater built on first show. ReloadDataAysnc fills everything in two passes, first
 * from the theme repository's cached values so the screen has content at once, then from async
 * calls. The async pass shows a dialog for each new achievement and reapplies any skin, badge or
 * nickname the user picked in the meantime. Edit commands open dialogs or push screens and are
 * enabled only while UserData is set. UpdateCollection merges each fresh achievement list into the
 * existing collection in place, ordered by Id. Logging out clears the profile state, and a
 * "UserDataUpdated" message replaces UserData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Utils;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Profile
{
    abstract class MyProfileViewModel : ViewModelBase, IAuthRequest, IRefreshebleViewModel, IListPageViewModel, IMeasuarable
    {
        readonly IUIFacadeService uiFacadeService;                
        readonly IUserService userService;

        readonly IThemeRepository themeRepository;

        /// <summary>
        /// Choices made in the edit dialogs, kept so that the next reload can put them back over
        /// the values it loads from the server, after which they are cleared.
        /// </summary>
        UserSkin selectedSkin;
        private UserBadge selectedBadge;

        string selectedNickName;
        
        /// <summary>
        /// Must be assigned before the first OnWillShow, which calls it without a null check. It is
        /// still null while the base constructor assigns Badges, which is why the Badges setter
        /// uses a null-conditional call.
        /// </summary>
        protected CollectionGroupper<AchievementViewModel> GroupedAchievements;

        ViewModelInflater allItemsCollection;

        /// <summary>
        /// Null until the first OnWillShow builds it, so the Skins setter notifies it only through
        /// a null-conditional call.
        /// </summary>
        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set
            {
                SetProperty (ref allItemsCollection, value);
            }
        }

        bool isRefreshing;

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                this.SetProperty (ref isRefreshing, value);
            }
        }

        MyUserData userData;
        UserBadge badge;
        UserSkin skin;
        ObservableCollection<AchievementViewModel> badges;
        SkinsShelf skins;
        bool isAvatarLoading;

        ICommand editNicknameCommand;
        ICommand editBageCommand;
        ICommand editAvatarCommand;
        ICommand editSkinCommand;
        ICommand settingsCommand;
        ICommand friendsCommand;

        ICommand adminMessageCommand;

        ICommand showAcivementCommand;
        ICommand showSkinsCommand;

        public MyUserData UserData 
        { 
            get { return this.userData; }
            set
            {
                this.SetProperty (ref this.userData, value);
            }
        }

        public UserBadge Badge
        { 
            get { return this.badge; }
            set
            {
                this.SetProperty (ref this.badge, value);
            }
        }

        public UserSkin Skin 
        { 
            get { return this.skin; }
            set
            {
                this.SetProperty (ref this.skin, value);
            }
        }

        /// <summary>
        /// Replacing the collection also hands the new instance to GroupedAchievements. Setting the
        /// same instance again returns early and skips that regrouping.
        /// </summary>
        public ObservableCollection<AchievementViewModel> Badges 
        { 
            get { return this.badges; }
            set 
            {
                if (this.badges == value)
                    return;

                this.SetProperty (ref this.badges, value);

                GroupedAchievements?.SetCollection(value);
            }
        }

        public SkinsShelf Skins 
        { 
            get { return this.skins; }
            set 
            {
                if (this.skins == value)
                    return;

                this.SetProperty (ref this.skins, value);
                // The key must match the node name registered in OnWillShow. That node's lambda
                // returns the current Skins, so the inflater picks up the new shelf.
                this.AllItemsCollection?.NodeChanged("Skins");
            }
        }

        public bool IsAvatarLoading
        {
            get { return this.isAvatarLoading; }
            set
            {
                this.SetProperty (ref this.isAvatarLoading, value);
            }
        }

        /// <summary>
        /// Each command is created lazily and then reused. The shared CanExecute keeps all edit,
        /// settings, friends and admin-message commands disabled while UserData is null.
        /// </summary>
        public ICommand EditNicknameCommand
        {
            get
            {
                return editNicknameCommand ??
                (editNicknameCommand = new AsyncCommand (OnExecutedEditNickname, CanExecute));
            }
        }

        public ICommand EditBageCommand
        {
            get
            {
                return editBageCommand ??
                (editBageCommand = new AsyncCommand (OnExecutedEditBage, CanExecute));
            }
        }

        public ICommand EditAvatarCommand
        {
            get
            {
                return editAvatarCommand ??
                (editAvatarCommand = new AsyncCommand (OnExecutedEditAvatar, CanExecute));
            }
        }

        public ICommand EditSkinCommand
        {
            get
            {
                return editSkinCommand ??
                (editSkinCommand = new AsyncCommand (OnExecutedEditSkin, CanExecute));
            }
        }

        public ICommand SettingsCommand
        {
            get
            {
                return settingsCommand ??
                (settingsCommand = new AsyncCommand (OnExecutedSettings, CanExecute));
            }
        }

        public ICommand FriendsCommand
        {
            get
            {
                return friendsCommand ??
                (friendsCommand = new AsyncCommand (OnExecutedFriends, CanExecute));
            }
        }
        public ICommand AdminMessageCommand
        {
            get
            {
                return adminMessageCommand ??
                (adminMessageCommand = new AsyncCommand (OnExecutedAdminMessage, CanExecute));
            }
        }

        public ICommand ShowAcivementCommand
        {
            get
            {
                return showAcivementCommand ??
                (showAcivementCommand = new AsyncCommand<Achievement> (OnExecutedShowAcivement, CanExecuteShowAchiment));
            }
        }
                    
        /// <summary>
        /// Has no can-execute predicate, so the skins screen can open even without user data.
        /// </summary>
        public ICommand ShowSkinsCommand
        {
            get
            {
                return showSkinsCommand ??
                (showSkinsCommand = new AsyncCommand (OnExecutedShowSkins));
            }
        }

        ICommand refreshCommand;
        /// <summary>
        /// Starts at MinValue so the first refresh always passes the 10-second gate in
        /// OnExecutedRefresh and CanExecuteRefresh.
        /// </summary>
        DateTime lastRefreshTime = DateTime.MinValue;

        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ??
                (refreshCommand = new AsyncCommand (OnExecutedRefresh, CanExecuteRefresh));
            }
        }


        /// <summary>
        /// Skins and Badges start as empty collections, so bindings and UpdateCollection never see
        /// null. CachedDataInited stays false until the first reload copies in the cached data.
        /// </summary>
        protected MyProfileViewModel(IUIFacadeService uiFacadeService, IUserService userService, IThemeRepository themeRepository)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
            this.themeRepository = themeRepository;

            this.Skins = new SkinsShelf();
            this.Badges = new ObservableCollection<AchievementViewModel>();

            this.CachedDataInited = false;

            userService.LoginStateChanged += OnLoginStateChanged;

            MessagingCenter.Subscribe<MyUserData>(this, "UserDataUpdated", OnUserDataChanged);
        }

        /// <summary>
        /// Only the logged-out case is handled. Resetting to empty values leaves no previous user's
        /// data on screen, and the null UserData disables the edit commands.
        /// </summary>
        void OnLoginStateChanged (object sender, bool loggedIn)
        {
            if (!loggedIn) {
                this.UserData = null;
                this.Skins = new SkinsShelf ();
                this.Skin = UserSkin.Empty;
                this.Badge = UserBadge.Empty;
            }
        }

        /// <summary>
        /// Does nothing while logged out or while a reload is already running. IsBusy is set back
        /// to false when the reload ends, whether or not it throws.
        /// </summary>
        public override async Task ReloadDataAysnc()
        {
            if (!this.userService.IsLoggedIn || IsBusy)
                return;

            this.IsBusy = true;
            try
            {
                // Stamped at the start, so the 10-second refresh gate counts from when the last
                // reload began, not when it ended.
                this.lastRefreshTime = DateTime.Now;


                this.UserData = this.userService.GetMyData ();
                OnPropertyChanged ("UserData");

                this.Skin = this.themeRepository.GetMySkinCached ();
                this.Badge = this.themeRepository.GetMyBadgeCached ();

                // Cached pass: fills both lists from stored achievements before any await, so the
                // screen shows data while the network calls below run.
                var cachedAchievements = this.themeRepository.GetCachedAchievements ();
                UpdateCollection (this.Skins, cachedAchievements.Where(a=>a.Type == AchivemtType.Skin));
                UpdateCollection (this.Badges, cachedAchievements.Where(a=>a.Type == AchivemtType.Badge));
                this.CachedDataInited = true;

                // Network pass: replaces the cached user data, skin and badge with fresh values.
                this.UserData = await this.userService.GetUserDataAsync (true);
                OnPropertyChanged("UserData");
                Skin =  await this.themeRepository.GetMySkinAsync (UserData);
                Badge =  await this.themeRepository.GetMyBageAsync (UserData);

                // Each dialog is awaited, so new achievements are shown one at a time. IsBusy
                // stays true throughout, which blocks any other reload.
                var unviewedAchievements = await themeRepository.GetNewAchievementsAsync ();
                if (unviewedAchievements.Count > 0)
                {
                    foreach (var achievement in unviewedAchievements)
                    {
                        await uiFacadeService.DialogService.DisplayDialogAsync<AchievementNewViewModel>(
                            vm =>
                            {
                                vm.Achievement = achievement;
                            });
                    }
                }

                // The fresh list goes through the same in-place merge, so only rows whose Id,
                // achieved flag or progress changed are replaced.
                var achievements = await this.themeRepository.GetMyActualAchieventsAsync ();
            
                UpdateCollection (this.Skins, achievements.Where (a => a.Type == AchivemtType.Skin));
                UpdateCollection (this.Badges, achievements.Where (a => a.Type == AchivemtType.Badge));

                this.ServerTimeout = !themeRepository.Syncronized;
            
            
                // A badge, skin or nickname chosen in a dialog would otherwise be overwritten by
                // the server values loaded above. Each is applied once and then cleared; a choice
                // made while no reload runs waits for the next reload.
                if (this.selectedBadge != null)
                {
                    this.Badge = this.selectedBadge;
                    this.selectedBadge = null;
                }

                if (this.selectedSkin != null)
                {
                    this.Skin = this.selectedSkin;
                    this.selectedSkin = null;
                }

                if (! string.IsNullOrWhiteSpace(selectedNickName))
                {
                    UserData.Nickname = selectedNickName;
                    selectedNickName = null;
                }
            }
            finally
            {
                // In finally, so an exception from any awaited call cannot leave IsBusy stuck at
                // true and block every later reload.
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// On the first show the item tree is built without a reload; on later shows data is
        /// reloaded. Because the method is async void, exceptions from ReloadDataAysnc are not
        /// returned to the caller.
        /// </summary>
        public override async void OnWillShow(bool isFirstTime)
        {
            if (isFirstTime)
            {
                // Badges was assigned in the base constructor before GroupedAchievements existed,
                // so the grouping is given the collection here.
                GroupedAchievements.SetCollection(Badges);

                // Nodes are registered as lambdas, so the inflater reads the current Skins and
                // grouping each time. Build runs only after all three nodes are added.
                this.AllItemsCollection = new ViewModelInflater ();

                AllItemsCollection.AddItem("header", ()=>this);

                AllItemsCollection.AddItem("Skins", ()=>Skins);

                AllItemsCollection.AddCollection("GroupedAchievements", ()=>GroupedAchievements);
                AllItemsCollection.Build ();
            }
            else
            {
                await ReloadDataAysnc();
            }
        }

        Task OnExecutedShowSkins()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<AllSkinsViewModel> (vm => vm.SetSkins (this.Skins));
        }

        /// <summary>
        /// Checks run in a fixed order: IsNew wins over IsAchived. An unearned achievement with
        /// MaxProgress 1 gets the no-progress dialog. One with MaxProgress 5 and CurrentProgress 2
        /// falls through to the in-progress dialog.
        /// </summary>
        Task OnExecutedShowAcivement(Achievement achievement)
        {               

            if (achievement.IsNew)
            {
                return this.uiFacadeService.DialogService.DisplayDialogAsync<AchievementNewViewModel> (d => d.Achievement = achievement);
            }

            if (achievement.IsAchived)
            {
                return this.uiFacadeService.DialogService.DisplayDialogAsync<AchievementUnlockedViewModel> (d => d.Achievement = achievement);
            }

            if (achievement.MaxProgress == 1)
            {
                return this.uiFacadeService.DialogService.DisplayDialogAsync<AchievementNoProgressViewModel> (d => d.Achievement = achievement);
            }

            return this.uiFacadeService.DialogService.DisplayDialogAsync<AchievementInProgressViewModel> (d => d.Achievement = achievement);            
        }

        bool CanExecuteShowAchiment(Achievement achievement)
        {
            return achievement != null;
        }

        async Task OnExecutedEditNickname()
        {
            // A blank result is ignored. A real one is shown at once and also kept in
            // selectedNickName so a running or later reload does not overwrite it.
            var vm = await uiFacadeService.DialogService.DisplayDialogAsync<NickNameViewModel> (d => d.SetUserData (UserData,true));

            if (!string.IsNullOrWhiteSpace(vm.SelectedNickName))
            {
                selectedNickName = vm.SelectedNickName;
                UserData.Nickname = vm.SelectedNickName;
            }
        }

        async Task OnExecutedEditBage()
        {
            var vm = await uiFacadeService.DialogService.DisplayDialogAsync<ChooseMyBageViewModel> ();

            // The dialog's SelectedBadge is stored and shown exactly as returned. A null value
            // sets Badge to null and queues nothing for reapplication.
            selectedBadge = vm.SelectedBadge;
            this.Badge = vm.SelectedBadge;
        }

        Task OnExecutedEditAvatar()
        {
            // The loading flag is cleared only when the dialog invokes SetFinished, not when the
            // returned task completes. GetUserData reads the field at call time, so the dialog
            // sees the latest user data.
            this.IsAvatarLoading = true;

            return uiFacadeService.DialogService.DisplayDialogAsync<PickAvatarDialogViewModel>(
                vm =>
                {
                    vm.GetUserData = () => userData;
                    vm.SetFinished = () => { this.IsAvatarLoading = false;};
                });            
        }

        async Task OnExecutedEditSkin()
        {
            // Same pattern as the badge edit: the dialog's choice is shown and also queued for the
            // next reload.
            var vm = await uiFacadeService.DialogService.DisplayDialogAsync<ChooseSkinViewModel> ();

            selectedSkin = vm.SelectedSkin;
            Skin = vm.SelectedSkin;
        }

        Task OnExecutedSettings()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<ProfileSettingsViewModel> (
                        vm => vm.SetUserData(this.UserData));
        }

        async Task OnExecutedFriends()
        {
            await this.uiFacadeService.MainPageNavigator.PushScreenAsync<FriendsViewModel> ();
        }

        bool CanExecute()
        {
            return UserData != null;
        }

        /// <summary>
        /// Reloads only when idle and more than 10 seconds after the last reload began. For
        /// example, a pull 7 seconds after a reload just waits 1 second instead. IsRefreshing is
        /// reset on both paths so the pull indicator stops.
        /// </summary>
        async Task OnExecutedRefresh ()
        {
            if (!this.IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds (10)) {
                await this.ReloadDataAysnc ();
            } else {
                await Task.Delay (1000);
            }
            this.IsRefreshing = false;
        }

        bool CanExecuteRefresh ()
        {
            // Only Android is gated here. Other platforms can always run the command and rely on
            // the same check inside OnExecutedRefresh.
            return Device.OS != TargetPlatform.Android || (!this.IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds (10));
        }

        Task OnExecutedAdminMessage ()
        {
            return uiFacadeService.MainPageNavigator.PushSubStackAsync<SupportMessageViewModel> ();
        }

        /// <summary>
        /// Assumes currentCollection is already sorted by Id. For current Ids [1,3] and new
        /// [1,2,3]: at i=1 the old Id 3 is greater than 2, so 2 is inserted. For current [1,2,3]
        /// and new [1,3]: at i=1 the Ids differ, so row 2 becomes 3, giving [1,3,3], and trimming
        /// gives [1,3]. Unchanged rows keep their view model instances.
        /// </summary>
        void UpdateCollection(IList<AchievementViewModel> currentCollection, IEnumerable<Achievement> newCollection)
        {
            var newItems = newCollection.OrderBy (a => a.Id).ToList ();

            for (var i = 0; i < newItems.Count; i++)
            {
                var newAchievement = newItems[i];

                if (currentCollection.Count > i)
                {
                    var oldItem = currentCollection[i];
                    if (oldItem.Achievement.Id > newAchievement.Id)
                    {
                        currentCollection.Insert(i, CreateAchievementViewModel(newAchievement));
                    }
                    else if (NeedUpdate(oldItem, newAchievement))
                    {
                        currentCollection[i] = CreateAchievementViewModel(newAchievement);
                    }
                }
                else
                {
                    currentCollection.Add (CreateAchievementViewModel (newAchievement));
                }
            }

            // Trims the tail after matching, so rows left beyond the new set are dropped and the
            // list ends exactly as long as the new set.
            while (currentCollection.Count > newItems.Count)
            {
                currentCollection.RemoveAt(currentCollection.Count - 1);
            }
        }

        /// <summary>
        /// Only Id, achieved state and current progress are compared, so a change in any other
        /// field, such as IsNew, does not replace the row.
        /// </summary>
        bool NeedUpdate(AchievementViewModel oldAchievement, Achievement newAchievement)
        {
            if (oldAchievement.Achievement.Id != newAchievement.Id)
                return true;

            if (oldAchievement.Achievement.IsAchived != newAchievement.IsAchived)
                return true;

            if (oldAchievement.Achievement.CurrentProgress != newAchievement.CurrentProgress)
                return true;

            return false;
        }

        AchievementViewModel CreateAchievementViewModel(Achievement achievement)
        {
            // Every row shares the one ShowAcivementCommand, so tapping any achievement goes
            // through OnExecutedShowAcivement.
            return new AchievementViewModel (achievement, this.ShowAcivementCommand);
        }

        /// <summary>
        /// Handler for the "UserDataUpdated" message subscribed in the constructor. Lets another
        /// screen push fresh user data here without a reload.
        /// </summary>
        void OnUserDataChanged(MyUserData data)
        {
            UserData = data;
            OnPropertyChanged("UserData");
        }

        public Size Measure()
        {
            // A fixed size taken from constants, independent of the loaded profile data.
            return new Size(Const.SubPage.Width, Const.Profile.ProfileImageHeight);
        }
    }
}
