/*
 * Shows a user's profile as a list made of a header, a skins shelf and grouped badges. Setting
 * UserData to a plain User starts a lookup that replaces it with the Friend returned by the
 * friends service. ReloadDataAysnc loads that user's achievements and splits them into Skins and
 * Badges. The list layout is created on the first OnWillShow, and the Skins and Badges setters
 * then notify it or the grouper. Commands open the full skins screen, send or accept a friend
 * request, and refresh with a 10-second limit.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Profile
{
    class UserProfileViewModel:SubPageViewModel, IRefreshebleViewModel, IListPageViewModel, IMeasuarable
    {

        #region Fields
        private readonly IUIFacadeService uiFacadeService;
        private readonly IThemeRepository themeRepository;
        private readonly IFriendsService friendsService;
        private User userData;
        private ViewModelInflater allItemsCollection;
        /// <summary>
        /// MinValue makes the first refresh pass the 10-second check.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;
        private readonly CollectionGroupper<AchievementViewModel> groupedAchievements = 
            new CollectionGroupper<AchievementViewModel>(4,default(Size),AppResources.ProfileBadgesCollection);
        private bool isRefreshing;
        private ObservableCollection<AchievementViewModel> badges;
        private SkinsShelf skins;
        #endregion

        #region  ctor

        public UserProfileViewModel(IUIFacadeService uiFacadeService, IThemeRepository themeRepository, IFriendsService friendsService)
            : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.themeRepository = themeRepository;
            this.friendsService = friendsService;
        }

        #endregion

        #region Overrides
        public override async Task ReloadDataAysnc()
        {
            // Stamped before the fetch, so the 10-second window counts from the start of the load.
            lastRefreshTime = DateTime.Now;
            var achievements = await themeRepository.GetAchievementsAsync(UserData);
            // Only Skin and Badge achievements are kept, and each is wrapped in its own
            // AchievementViewModel.
            Skins = new SkinsShelf(achievements.Where(a => a.Type == AchivemtType.Skin).Select(a => new AchievementViewModel(a, null)));
            Badges = new ObservableCollection<AchievementViewModel>(achievements.Where(a => a.Type == AchivemtType.Badge).Select(a => new AchievementViewModel(a, null)));
        }

        public override void OnWillShow(bool isFirstTime)
        {
            if (isFirstTime)
            {
                AllItemsCollection = new ViewModelInflater();
                AllItemsCollection.AddItem("header", () => this, null);
                // The Skins entry is shown only while the shelf holds at least one skin. The Skins
                // setter calls NodeChanged with this same key after replacing the shelf.
                AllItemsCollection.AddItem("Skins", () => Skins, s => ((SkinsShelf)s).Count > 0);
                AllItemsCollection.AddCollection("groupedAchievements", () => groupedAchievements);
                AllItemsCollection.Build();
            }

            base.OnWillShow(isFirstTime);
        }
        #endregion

        #region Props

        public User UserData
        {
            get { return userData; }
            set
            {
                SetProperty(ref userData, value);
                // Only a value that is not a Friend starts the lookup. When the lookup assigns a
                // Friend back here, no further lookup starts.
                if (!(value is Friend))
                    RequestFriend(value);
            }
        }

        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set { SetProperty(ref allItemsCollection, value); }
        }

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetProperty(ref isRefreshing, value); }
        }

        public ObservableCollection<AchievementViewModel> Badges
        {
            get { return badges; }
            set
            {
                // Skipping the same instance avoids handing the grouper the collection it already
                // holds.
                if (ReferenceEquals(badges, value))
                    return;
               SetProperty(ref badges, value);
               groupedAchievements.SetCollection(value);
                
          
            }
        }

        public SkinsShelf Skins
        {
            get { return skins; }
            set
            {
                if (ReferenceEquals(skins, value))
                    return;
                SetProperty(ref skins, value);
                // Null-conditional because Skins can be assigned before the first OnWillShow
                // builds the list.
                AllItemsCollection?.NodeChanged("Skins");
            }
        }
        #endregion

        #region Commands

        ICommand showSkinsCommand;
        public ICommand ShowSkinsCommand
        {
            get { return showSkinsCommand ?? (showSkinsCommand = new AsyncCommand(OnExecutedShowSkins)); }
        }

        ICommand sendRequestCommand;
        public ICommand SendRequestCommand
        {
            get
            {
                return sendRequestCommand ??
                       (sendRequestCommand = new AsyncCommand<Friend>(OnExecutedSendRequest, CanExecuteSendRequest));
            }
        }

        ICommand refreshCommand;
        public ICommand RefreshCommand
        {
            get { return refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh)); }
        }

        private async Task OnExecutedRefresh()
        {
            // Example: a pull 4 seconds after the last load takes the delay branch, waits one
            // second and only clears IsRefreshing. A pull at 11 seconds reloads the data.
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
                await ReloadDataAysnc();
            else
                await Task.Delay(1000);

            IsRefreshing = false;
        }

        private bool CanExecuteRefresh()
        {
            // && binds tighter than ||. On platforms other than Android the command is always
            // enabled and throttled only inside OnExecutedRefresh. On Android it is enabled only
            // when idle and more than 10 seconds have passed.
            return Device.OS!= TargetPlatform.Android ||
                !IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10);
        }

        #endregion

        #region Execute

        private Task OnExecutedShowSkins()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<AllSkinsViewModel>(vm => vm.SetSkins(Skins));
        }

        private async Task OnExecutedSendRequest(Friend friend)
        {

            // Status None sends a new request. The only other status CanExecuteSendRequest allows
            // is Requested, which accepts the pending request.
            var response = await (friend.Status == FriendStatus.None
                ? friendsService.SendRequestTo(friend)
                : friendsService.AcceptRequestFrom(friend));

           // On success, re-raising UserData lets bindings reread the friend's status. On failure
           // the message is shown only when the response has no dialog of its own.
           if(response.IsSuccess)
            OnPropertyChanged(nameof(UserData));
            else if (!response.HasCustomDialog)
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);

       
        }

        private bool CanExecuteSendRequest(Friend friend)
        {
            return friend.Status == FriendStatus.None ||
                   friend.Status == FriendStatus.Requested;
                   
        }
        #endregion

        #region Helpers

        private async  void RequestFriend(User user)
        {
          // async void: the UserData setter returns before this lookup finishes, and the result
          // replaces the user later.
          UserData=  await friendsService.GetFriend(user);
        }
        #endregion

        #region Measurable
        public Size Measure()
        {
                // Height is the profile image height plus one spacing unit; width is the sub-page
                // width.
                return new Size(Const.SubPage.Width, 
                    Const.Profile.ProfileImageHeight+
                    Const.General.Spacing);
        }

        #endregion
    }
}
