/*
 * Builds and maintains the friends list page as one flat collection that mixes a loader row,
 * section headers, an account-attach row and friend items. ReloadFriends rebuilds that collection
 * and is reached through ReloadDataAysnc (after login or an unthrottled pull-to-refresh) or
 * directly through the loader's callback. Per-friend commands call the friends service and show an
 * error alert on failure unless the response carries its own dialog; on success, remove, cancel
 * and reject also drop non-VK entries locally. The login subscription made in the constructor is
 * released in OnWillClose, and friends flagged both new and viewed are reported to the service
 * when the page hides.
 */
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    class FriendsViewModel : SubPageViewModel, IAuthRequest, IRefreshebleViewModel, IListPageViewModel
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IFriendsService friendService;
        private readonly IUserService userService;
        private readonly IContentItemsNavigator contentItemsNavigator;
        private readonly ILoader loader;
        /// <summary>
        /// One attacher instance is created per view model and re-added on every reload for
        /// accounts without the BelmeMex flag, so it keeps its state between reloads.
        /// </summary>
        private readonly ProfileAttacher attacher;

        /// <summary>
        /// Each command is created on first access to its property and cached, so repeated bindings
        /// receive the same instance.
        /// </summary>
        private ICommand addMoreFriendsCommand, removeFriendCommand, sendRequestCommand, cancelRequestCommand, acceptRequestCommand, rejectRequestCommand, showProfileCommand, refreshCommand;
        private bool isRefreshing = false;
        /// <summary>
        /// Starting at MinValue lets the first refresh pass the ten-second check; ReloadDataAysnc
        /// sets it when each reload starts, not when it finishes.
        /// </summary>
        DateTime lastRefreshTime = DateTime.MinValue;

        public FriendsViewModel(
            IUIFacadeService uiFacadeService,
            IFriendsService friendService,
            IUserService userService,
            IContentItemsNavigator contentItemsNavigator,
            IBelmeMexSdk belmeMexSdk) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.friendService = friendService;
            this.userService = userService;
            this.contentItemsNavigator = contentItemsNavigator;

            AllItemsCollection = new ViewModelInflater();

            // The loader's callback calls ReloadFriends directly, so that path skips the IsBusy
            // guard and does not update lastRefreshTime.
            loader = new DefaultLoader();
            loader.Initialize(null, null, () => ReloadFriends());
            // The loader is the first and only row until data arrives, so the page shows a status
            // row immediately.
            AllItemsCollection.Add(loader);

            // Released in OnWillClose; without that, the user service keeps a reference to this
            // view model and its handler keeps firing.
            userService.LoginStateChanged += OnLoginStateChanged;

            attacher = new ProfileAttacher(uiFacadeService, userService, belmeMexSdk);
        }

        /// <summary>
        /// An event handler must be async void, so the caller cannot await the reload; a logout
        /// (false) leaves the current list as it is.
        /// </summary>
        async void OnLoginStateChanged(object sender, bool loggedIn)
        {
            if (loggedIn) await this.ReloadDataAysnc();
        }

        public override async System.Threading.Tasks.Task ReloadDataAysnc()
        {
            // A call made while a reload is running returns at once rather than queueing a second
            // reload.
            if (IsBusy) return;

            this.IsBusy = true;
            lastRefreshTime = DateTime.Now;
            await ReloadFriends();
            this.IsBusy = false;
        }

        async System.Threading.Tasks.Task ReloadFriends()
        {
            loader.State = LoaderState.Loading;
            loader.RaiseStateChanged();

            // Clearing and re-adding the loader leaves exactly one visible row, the loading
            // indicator, while the request is in flight.
            AllItemsCollection.Clear();
            AllItemsCollection.Add(loader);

            var myUser = this.userService.GetMyData();

            var response = await friendService.GetAllFriends();

            // On failure nothing else is added, so the loader stays as the only row and the state
            // set below tells the user why.
            if (response.IsSuccess)
            {
                this.AllItemsCollection.Add(new BigFontString(AppResources.FriendsVk));

                // Accounts without the BelmeMex flag get the attacher row under the VK header
                // instead of VK friends.
                if (!myUser.AuthType.HasFlag(AuthType.BelmeMex))
                {
                    this.AllItemsCollection.Add(attacher);
                }
                else
                {
                    this.AddVkFriends(response.Data);
                }

                this.AllItemsCollection.Add(new BigFontString(AppResources.FriendsEvdaLor));

                this.AddEmailFriends(response.Data);

                // The loader leaves the collection only on success; its state is still updated
                // below, which matters only when it is visible.
                this.AllItemsCollection.Remove(loader);
            }

            // A failed response with ServerEnabled false shows NetworkError; with ServerEnabled
            // true it shows NoOneItem.
            loader.State = response.ServerEnabled ? LoaderState.NoOneItem : LoaderState.NetworkError;
            loader.RaiseStateChanged();
        }

        void AddVkFriends(IEnumerable<Friend> allFrieds)
        {
            int index = 0;
            // Friends are added in the order the service returned them.
            foreach (var friend in allFrieds.Where(f => f.FromVk))
            {
                this.AllItemsCollection.Add(friend);
                index++;
            }
        }
        void AddEmailFriends(IEnumerable<Friend> allFrieds)
        {
            // This filter is the complement of the one in AddVkFriends, so for BelmeMex accounts
            // each returned friend is added once, VK friends first.
            foreach (var friend in allFrieds.Where(f => !f.FromVk))
            {
                this.AllItemsCollection.Add(friend);
            }
        }

        public override void OnDidHide()
        {
            base.OnDidHide();

            // Only friends that are both new and viewed are reported, so new items the user never
            // viewed stay new.
            this.friendService.MarkAsViewed(AllItemsCollection.OfType<Friend>().Where(f => f.IsNew && f.IsViewved));
        }
        public override void OnWillClose()
        {
            this.userService.LoginStateChanged -= this.OnLoginStateChanged;

            base.OnWillClose();
        }

        async System.Threading.Tasks.Task OnExecutedRefresh()
        {
            // Example: a pull five seconds after the last reload falls into the else branch, waits
            // one second and reloads nothing.
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10d))
                await this.ReloadDataAysnc();
            else await System.Threading.Tasks.Task.Delay(1000);
            // Reached on both branches, so the refresh indicator is always cleared, including
            // after the throttled delay.
            this.IsRefreshing = false;
        }
        bool CanExecuteRefresh()
        {
            // On Android the command is disabled during busy periods and the ten-second window; on
            // other platforms it stays enabled and OnExecutedRefresh applies the same throttle
            // itself.
            return Device.OS != TargetPlatform.Android ? true : !IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10d);
        }

        Task OnExecutedAddMoreFriends()
        {
            return this.friendService.AddMoreFriends();
        }
        bool CanExecuteAddMoreFriends()
        {
            return true;
        }

        async Task OnExecutedRemoveFriend(Friend friend)
        {
            // Only non-VK friends are removed from the collection on success; a VK friend's row
            // stays in place.
            var response = await this.friendService.RemoveFriend(friend);
            if (!response.IsSuccess)
            {
                if(!response.HasCustomDialog)  await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
            else if (!friend.FromVk) this.AllItemsCollection.Remove(friend);
        }
        bool CanExecuteRemoveFriend(Friend friend)
        {
            // Each CanExecute gates on Status: Friend for remove, None for send, Invited for
            // cancel, and Requested for both accept and reject.
            return friend.Status == FriendStatus.Friend;
        }

        async Task OnExecutedSendRequest(Friend friend)
        {
            // A successful request leaves the collection unchanged.
            var response = await this.friendService.SendRequestTo(friend);
            if (!response.IsSuccess)
            {
                if (!response.HasCustomDialog) await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
        }
        bool CanExecuteSendRequest(Friend friend)
        {
            return friend.Status == FriendStatus.None;
        }

        async Task OnExecutedCancelRequest(Friend friend)
        {
            // Success and failure are handled in the reverse order of the remove handler, but the
            // outcome is the same: local removal of non-VK friends, or an alert when no custom
            // dialog exists.
            var response = await this.friendService.CancelRequestTo(friend);
            if (response.IsSuccess)
            {
                if (!friend.FromVk) this.AllItemsCollection.Remove(friend);
            }
            else if (!response.HasCustomDialog) await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
        }
        bool CanExecuteCancelRequest(Friend friend)
        {
            return friend.Status == FriendStatus.Invited;
        }

        async Task OnExecutedAcceptRequest(Friend friend)
        {
            // A successful accept does not touch the collection.
            var response = await this.friendService.AcceptRequestFrom(friend);
            if (!response.IsSuccess)
            {
                if (!response.HasCustomDialog) await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
            }
        }
        bool CanExecuteAcceptRequest(Friend friend)
        {
            return friend.Status == FriendStatus.Requested;
        }

        async Task OnExecutedRejectRequest(Friend friend)
        {
            // A successful reject removes only non-VK friends, in the same way as cancel.
            var response = await this.friendService.RejectRequestFrom(friend);
            if (response.IsSuccess)
            {
                if (!friend.FromVk) this.AllItemsCollection.Remove(friend);
            }
            else if (!response.HasCustomDialog) await this.uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok);
        }
        bool CanExecuteRejectRequest(Friend friend)
        {
            return friend.Status == FriendStatus.Requested;
        }

        Task OnExecutedShowProfile(Friend friend)
        {
            // Navigation is delegated entirely to the items navigator; CanExecuteShowProfile
            // always allows it.
            return this.contentItemsNavigator.NavigateToProfileAsync(friend);
        }
        bool CanExecuteShowProfile(Friend friend)
        {
            return true;
        }

        /// <summary>
        /// Holds rows of different types, which is why OnDidHide filters it with
        /// OfType&lt;Friend&gt;.
        /// </summary>
        public ViewModelInflater AllItemsCollection { get; }
        public ICommand AddMoreFriendsCommand
        {
            get
            {
                return addMoreFriendsCommand ?? (addMoreFriendsCommand = new AsyncCommand(OnExecutedAddMoreFriends, CanExecuteAddMoreFriends));
            }
        }
        public ICommand RemoveFriendCommand
        {
            get
            {
                return removeFriendCommand ?? (removeFriendCommand = new AsyncCommand<Friend>(OnExecutedRemoveFriend, CanExecuteRemoveFriend));
            }
        }
        public ICommand SendRequestCommand
        {
            get
            {
                return sendRequestCommand ?? (sendRequestCommand = new AsyncCommand<Friend>(OnExecutedSendRequest, CanExecuteSendRequest));
            }
        }
        public ICommand CancelRequestCommand
        {
            get
            {
                return cancelRequestCommand ?? (cancelRequestCommand = new AsyncCommand<Friend>(OnExecutedCancelRequest, CanExecuteCancelRequest));
            }
        }
        public ICommand AcceptRequestCommand
        {
            get
            {
                return acceptRequestCommand ?? (acceptRequestCommand = new AsyncCommand<Friend>(OnExecutedAcceptRequest, CanExecuteAcceptRequest));
            }
        }
        public ICommand RejectRequestCommand
        {
            get
            {
                return rejectRequestCommand ?? (rejectRequestCommand = new AsyncCommand<Friend>(OnExecutedRejectRequest, CanExecuteRejectRequest));
            }
        }
        public ICommand ShowProfileCommand
        {
            get
            {
                return showProfileCommand ?? (showProfileCommand = new AsyncCommand<Friend>(OnExecutedShowProfile, CanExecuteShowProfile));
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));
            }
        }
        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                // SetProperty raises change notification, so bindings see the value when
                // OnExecutedRefresh resets it to false.
                this.SetProperty(ref isRefreshing, value);
            }
        }
    }
}
