/*
 * Backs a page for one single item, combining its description, related contents, the user's own
 * review, a review sort switch and a review list into one inflated list. The first OnWillShow
 * creates the review provider, the switch view model and the inflater. After that, each OnDidShow
 * runs ReloadDataAysnc, which always refreshes related contents but refetches the user's review
 * and the review list only while needUpdateReview or needReloadReviews is set. Writing, editing,
 * pull-to-refresh and the Single.ReloadReviews callback raise those flags, and only a successful
 * server round clears them. Single must be assigned before the page is shown, and the
 * UserDataUpdated subscription lasts until OnWillClose.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    internal class SingleViewModel : SubPageViewModel, IRefreshebleViewModel, IVariableSizeRowModel, IListPageViewModel
    {
        /// <summary>
        /// Line count for collapsed text. The expand toggles switch between this value and 0, so 4
        /// becomes 0, 0 becomes 4, and any other value such as 7 is reset to 4.
        /// </summary>
        public const int DefaultMaxLines = 4;

        private MyReviewViewModel reviewViewModel;
        private ReviewSwitchViewModel switchViewModel;
        private ViewModelInflater allItemsCollection;
        private SingleWidget single;
        private ReviewProvider reviewProvider;
        private Review myReview;
        private int descriptionMaxLines = DefaultMaxLines;
        private bool isRefreshing;

        /// <summary>
        /// Starting at MinValue makes the first refresh always pass the 10-second check.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;

        private ICommand writeReviewCommand;
        private ICommand editReviewCommand;
        private ICommand expandDescriptionCommand;
        private ICommand showProfileCommand;
        private ICommand voteForCommand;
        private ICommand switchReviewCommand;
        private ICommand refreshCommand;
        private ICommand expandReviewCommand;
        private ICommand expandFoliantContentsCommand;
        private ICommand howToBuyCommand;
        /// <summary>
        /// Both flags start true, so the first reload fetches the user's review and the review
        /// list.
        /// </summary>
        private bool needReloadReviews = true;
        private bool needUpdateReview = true;

        private readonly IUIFacadeService uiFacadeService;
        private readonly ISocialService socialService;
        private readonly IUIActionsSerivice uiActionsSerivice;
        private readonly IPrivateContentService privateContentService;
        private readonly IContentService contentService;

        public SingleViewModel(IUIFacadeService uiFacadeService,
                               ISocialService socialService,
                               IUIActionsSerivice uiActionsSerivice,
                               IContentService contentService,
                               IPrivateContentService privateContentService) :
            base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.socialService = socialService;
            this.uiActionsSerivice = uiActionsSerivice;
            this.privateContentService = privateContentService;
            this.contentService = contentService;
            // Reading EditReviewCommand and WriteReviewCommand here creates and caches those
            // commands. ReviewViewModel must exist before MyReview is ever set, because the
            // MyReview setter writes through to it.
            ReviewViewModel = new MyReviewViewModel
            {
                EditReviewCommand = EditReviewCommand,
                WriteReviewCommand = WriteReviewCommand
            };

            // Paired with the Unsubscribe in OnWillClose; a logout message clears MyReview through
            // OnUserDataChanged.
            MessagingCenter.Subscribe<MyUserData>(this, "UserDataUpdated", OnUserDataChanged);
        }

        public override async Task ReloadDataAysnc()
        {
            // A second call while a reload runs returns at once instead of waiting for the first,
            // so callers cannot rely on fresh data after awaiting it.
            if (IsBusy)
            {
                return;
            }
            bool success = true;
            IsBusy = true;
            // The timestamp marks the start of the reload, so the 10-second throttle in refresh
            // counts from when loading began.
            lastRefreshTime = DateTime.Now;
            // Related contents are fetched on every reload regardless of the flags, and their
            // result does not affect the success value.
            Single.FoliantContents = await contentService.GetRelatedSinglesAsync(Single.Data.Id);
            await privateContentService.InvalidateLibrary();

            if (needUpdateReview)
            {
                // Uses Single, so Single must be set before this runs.
                var reviewResponse = await socialService.GetMyReviewAsync(Single.LocalizedSeriesId, Single.Data.Id);
                if (reviewResponse.IsSuccess)
                {
                    MyReview = reviewResponse.Data;
                }
                // The flag stays set while the server is not enabled, so the next reload retries.
                // A response that is enabled but not successful clears the flag without changing
                // MyReview.
                needUpdateReview = !reviewResponse.ServerEnabled;
                success &= reviewResponse.ServerEnabled;
            }
            if (needReloadReviews)
            {
                // Relies on reviewProvider having been created by OnWillShow(true). The flag is
                // cleared only when Reload reports true.
                needReloadReviews = !await reviewProvider.Reload();
                success &= !needReloadReviews;
            }
            // HasReview is computed from MyReview and has no setter, so its change is announced
            // here.
            OnPropertyChanged("HasReview");
            // Either failed step sets the timeout. For example, if the review fetch is enabled but
            // Reload returns false, success becomes false and ServerTimeout becomes true.
            ServerTimeout = !success;
            IsBusy = false;
        }

        public override void OnWillShow(bool isFirstTime)
        {
            base.OnWillShow(isFirstTime);
            // Reassigned on every show, not only the first.
            Single.ExpandFoliandContentsCommand = ExpandFoliantContentsCommand;
            if (isFirstTime)
            {
                // InitReview is handed to the provider and attaches the expand, profile and vote
                // commands to a Review.
                ReviewProvider = new ReviewProvider(socialService, Single.LocalizedSeriesId, Single.Data.Id, InitReview);
                // Relays provider data changes as a ReviewProvider property change so that
                // bindings re-read it.
                ReviewProvider.OnDataChanged += (sender, args) => OnPropertyChanged("ReviewProvider");
                SwitchViewModel = new ReviewSwitchViewModel
                {
                    ReviewProvider = ReviewProvider,
                    SwitchReviewCommand = SwitchReviewCommand
                };
                ConfigureInflater();
                // The callback only raises the flags, so the actual fetch waits for the next
                // ReloadDataAysnc.
                Single.ReloadReviews = () =>
                                           {
                                               needReloadReviews = true;
                                               needUpdateReview = true;
                                           };
            }
        }

        /// <summary>
        /// Node names matter: "ReviewViewModel" is used again by NodeChanged in the MyReview
        /// setter, and "header" is the page itself, which ItemUpdated(this) refreshes after expand
        /// toggles.
        /// </summary>
        private void ConfigureInflater()
        {
            AllItemsCollection = new ViewModelInflater();
            AllItemsCollection.AddItem("header", () => this);
            AllItemsCollection.AddItem("ReviewViewModel", () => ReviewViewModel);
            AllItemsCollection.AddItem("SwitchViewModel", () => SwitchViewModel);
            AllItemsCollection.AddCollection("Reviews", () => ReviewProvider.Reviews);
            AllItemsCollection.Build();
        }

        /// <summary>
        /// Each appearance triggers a reload; the IsBusy guard drops it if one is already running.
        /// </summary>
        public override async void OnDidShow()
        {
            await ReloadDataAysnc();
        }

        public override void OnWillClose()
        {
            MessagingCenter.Unsubscribe<MyUserData>(this, "UserDataUpdated");
            base.OnWillClose();
        }

        public MyReviewViewModel ReviewViewModel
        {
            get { return reviewViewModel; }
            set { SetProperty(ref reviewViewModel, value); }
        }

        public ReviewSwitchViewModel SwitchViewModel
        {
            get { return switchViewModel; }
            set { SetProperty(ref switchViewModel, value); }
        }

        public int DescriptionMaxLines
        {
            get { return descriptionMaxLines; }
            set { SetProperty(ref descriptionMaxLines, value); }
        }

        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set { SetProperty(ref allItemsCollection, value); }
        }

        public SingleWidget Single
        {
            get { return single; }
            set { SetProperty(ref single, value); }
        }

        /// <summary>
        /// Valid only after OnWillShow(true) has created reviewProvider.
        /// </summary>
        public ObservableCollection<Review> Reviews
        {
            get { return reviewProvider.Reviews; }
        }

        public ReviewProvider ReviewProvider
        {
            get { return reviewProvider; }
            set { SetProperty(ref reviewProvider, value); }
        }

        public Review MyReview
        {
            get { return myReview; }
            // Besides storing the value, pushes it into ReviewViewModel and tells the inflater to
            // refresh that node. This needs AllItemsCollection, which is built in
            // OnWillShow(true).
            set
            {
                SetProperty(ref myReview, value);
                ReviewViewModel.MyReview = value;
                AllItemsCollection.NodeChanged("ReviewViewModel");
            }
        }

        public bool HasReview
        {
            get { return MyReview != null; }
        }


        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetProperty(ref isRefreshing, value); }
        }


        /// <summary>
        /// Each command here is created on first access and cached, so bindings and the review
        /// hookups share one instance.
        /// </summary>
        public ICommand WriteReviewCommand
        {
            get { return writeReviewCommand ?? (writeReviewCommand = new AsyncCommand(OnExecutedWriteReview)); }
        }

        public ICommand EditReviewCommand
        {
            get { return editReviewCommand ?? (editReviewCommand = new AsyncCommand(OnExecutedEditReview)); }
        }

        public ICommand ExpandDescriptionCommand
        {
            get { return expandDescriptionCommand ?? (expandDescriptionCommand = new SyncCommand(OnExecutedExpandDescription)); }
        }

        public ICommand ShowProfileCommand
        {
            get { return showProfileCommand ?? (showProfileCommand = new AsyncCommand<User>(OnExecutedShowProfile)); }
        }

        public ICommand VoteForCommand
        {
            get { return voteForCommand ?? (voteForCommand = new AsyncCommand<Review>(OnExecutedVoteFor)); }
        }

        public ICommand SwitchReviewCommand
        {
            get
            {
                return switchReviewCommand ?? (switchReviewCommand = new SyncCommand<SortType>(OnExecutedSwitchReview));
            }
        }

        public ICommand RefreshCommand
        {
            get { return refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh)); }
        }

        public ICommand ExpandReviewCommand
        {
            get
            {
                return expandReviewCommand ?? (expandReviewCommand = new SyncCommand<Review>(OnExecutedExpandReview));
            }
        }

        public ICommand ExpandFoliantContentsCommand
        {
            get
            {
                return expandFoliantContentsCommand ??
                       (expandFoliantContentsCommand = new SyncCommand(OnExecutedExpandFoliantContents));
            }
        }

        public ICommand HowToBuyCommand
        {
            get { return howToBuyCommand ?? (howToBuyCommand = new AsyncCommand(OnExecutedHowToBuy)); }
        }

        /// <summary>
        /// Wires this page's commands onto each review the provider hands over, so the review rows
        /// call back into this view model.
        /// </summary>
        private void InitReview(Review review)
        {
            review.ExpandCommand = ExpandReviewCommand;
            review.ProfileCommand = ShowProfileCommand;
            review.VoteForCommand = VoteForCommand;
        }

        private Task OnExecutedHowToBuy()
        {
            return
                uiFacadeService.DialogService.DisplayAlert(AppResources.iOSHowTOBuyDialogTitle, AppResources.iOSHowToBuyDialogMessage, AppResources.Close, false);
        }

        /// <summary>
        /// Reloads only when idle and more than 10 seconds have passed since the last reload began,
        /// also forcing private content and both review flags to refresh. Otherwise it waits 1
        /// second; for example, a pull 4 seconds after a reload just waits. IsRefreshing is cleared
        /// in both branches so the refresh indicator stops.
        /// </summary>
        private async Task OnExecutedRefresh()
        {
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                privateContentService.SetNeedReload(true);
                needReloadReviews = true;
                needUpdateReview = true;
                await ReloadDataAysnc();
            }
            else
            {
                await Task.Delay(1000);
            }
            IsRefreshing = false;
        }

        /// <summary>
        /// Off Android the command is always enabled and the throttle lives in OnExecutedRefresh;
        /// on Android the same idle and 10-second test also decides whether it can execute.
        /// </summary>
        private bool CanExecuteRefresh()
        {
            return Device.OS != TargetPlatform.Android || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10));
        }

        private Task OnExecutedWriteReview()
        {
            // The flags are set before navigating, so the reload on return refetches even if the
            // write screen never calls back.
            needReloadReviews = true;
            needUpdateReview = true;
            return uiFacadeService.MainPageNavigator.PushScreenAsync<WriteReviewViewModel>(
                (vm) => vm.SetupForSingleReview(Single.Data.Name, Single.InSeriesName, Single.LocalizedSeriesId, Single.Data.Id, OnReviewWritten));
        }

        private Task OnExecutedEditReview()
        {
            needReloadReviews = true;
            needUpdateReview = true;
            // Same as writing, but passes the current MyReview so the screen edits it.
            return uiFacadeService.MainPageNavigator.PushScreenAsync<WriteReviewViewModel>(
                (vm) => vm.SetupForSingleReview(Single.Data.Name, Single.InSeriesName, Single.LocalizedSeriesId, Single.Data.Id, OnReviewEdited, MyReview));
        }

        private async Task OnExecutedVoteFor(Review parametr)
        {
            // Voting needs an authenticated user; if authentication is declined, nothing else
            // happens.
            if (!await uiActionsSerivice.TryAuthAsync())
            {
                return;
            }

            var voteResponse = await socialService.VoteForReviewAsync(parametr);
            // The generic error alert is skipped when the response brings its own dialog.
            if (!voteResponse.IsSuccess && !voteResponse.HasCustomDialog)
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, voteResponse.Message, AppResources.Ok, false);
            }
        }

        private void OnExecutedExpandReview(Review review)
        {
            // Toggles the review between collapsed (4 lines) and 0, then asks the inflater to
            // redraw that row.
            review.MaxLines = (review.MaxLines == DefaultMaxLines) ? 0 : DefaultMaxLines;
            AllItemsCollection?.ItemUpdated(review);
        }

        private Task OnExecutedShowProfile(User parametr)
        {
            return  uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(parametr);
        }

        private void OnExecutedSwitchReview(SortType parametr)
        {
            // The provider re-sorts by the chosen type; the property change makes bindings pick up
            // the new order.
            reviewProvider.Switch(parametr);
            OnPropertyChanged("ReviewProvider");
        }

        private void OnExecutedExpandDescription()
        {
            // Same toggle as for reviews, applied to the description, which lives in the header
            // node (this).
            DescriptionMaxLines = (DescriptionMaxLines == DefaultMaxLines) ? 0 : DefaultMaxLines;
            AllItemsCollection?.ItemUpdated(this);
        }

        private void OnExecutedExpandFoliantContents()
        {
            // Flips the collapse state and redraws the header, where the related contents appear.
            Single.FoliantContentsCollapsed = !Single.FoliantContentsCollapsed;
            AllItemsCollection?.ItemUpdated(this);
        }

        /// <summary>
        /// Only marks data stale; the reload happens when the page is shown again.
        /// </summary>
        private void OnReviewWritten()
        {
            needUpdateReview = true;
            needReloadReviews = true;
        }

        private void OnReviewEdited()
        {
            needUpdateReview = true;
            needReloadReviews = true;
        }

        private void OnUserDataChanged(MyUserData data)
        {
            // On logout the user's review is cleared, which also empties ReviewViewModel and
            // refreshes its node.
            if (data.AuthType == AuthType.None)
            {
                MyReview = null;
            }
        }
    }
}
