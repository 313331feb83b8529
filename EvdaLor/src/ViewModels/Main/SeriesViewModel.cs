/*
 * Drives a series screen: it loads the series' subscriptions, a shelf of foliants, content groups
 * with purchase data for each bundle, the user's own review and the review list, and exposes
 * commands for buying, reviewing, voting and refreshing. Every load goes through ReloadDataAysnc,
 * which OnDidShow calls on each show. ReloadDataAysnc runs the steps in a fixed order and skips
 * reviews when the content request reports the server as unavailable. On the first show,
 * OnWillShow creates the review provider and then calls ConfigureInflater, whose
 * AllItemsCollection the MyReview, Foliants and Subscriptions setters use. The write, edit and
 * refresh paths set two flags that make the next reload fetch reviews again.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Services.DataAggregators;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    /// <summary>
    /// Base for series screens. A subclass supplies ConfigureInflater and may override Groups to
    /// feed the groups somewhere else.
    /// </summary>
    abstract class SeriesViewModel : SubPageViewModel, IVariableSizeRowModel, IRefreshebleViewModel, IListPageViewModel
    {
        readonly ILayoutFactory layoutFactory;
        readonly IUIActionsSerivice uiActionsSerivice;
        readonly SeriesDataAggregator dataAggregator;
        readonly PurchaseFacadeService purchaseFasadeService;
        readonly DefaultLoader singlesLoader;
        ViewModelInflater allItemsCollection;
        ReviewProvider reviewProvider;
        Review myReview;
        bool isRefreshing;
        MyReviewViewModel reviewViewModel;
        ReviewSwitchViewModel switchViewModel;
        ILoader loader;
        SeriesWidget series;
        ShelfWidget foliantsWidget;
        ShelfWidget foliants;
        List<Subscription> subscriptions;
        UICollection<IWidget> singles;
        ObservableCollection<SeriesGroupViewModel> groups;
        /// <summary>
        /// Must assign AllItemsCollection, because the MyReview, Foliants and Subscriptions setters
        /// call NodeChanged on it without a null check.
        /// </summary>
        protected abstract void ConfigureInflater();

        /// <summary>
        /// Collapsed line count for the description and for each review. The expand toggles switch
        /// between this value and 0.
        /// </summary>
        const int DefaultMaxLines = 4;
        int descriptionMaxLines = DefaultMaxLines;
        bool isEpisodesNotify;

        protected SeriesViewModel(ILayoutFactory layoutFactory, IUIActionsSerivice uiActionsSerivice, SeriesDataAggregator dataAggregator, PurchaseFacadeService purchaseFasadeService) : base(uiActionsSerivice.MainPageNavigator)
        {
            this.layoutFactory = layoutFactory;
            this.uiActionsSerivice = uiActionsSerivice;
            this.dataAggregator = dataAggregator;
            this.purchaseFasadeService = purchaseFasadeService;
            // The loader starts in the CanLoadMore state and is handed ReloadDataAysnc as a
            // callback.
            singlesLoader = new DefaultLoader { State = LoaderState.CanLoadMore };
            singlesLoader.Initialize(null, null, ReloadDataAysnc);
            // Created here so that the MyReview setter, which writes into ReviewViewModel, always
            // has an instance to write into.
            ReviewViewModel = new MyReviewViewModel { EditReviewCommand = EditReviewCommand, WriteReviewCommand = WriteReviewCommand };
            // Paired with the Unsubscribe in OnWillClose. OnUserDataChanged clears the user's
            // review when the auth type becomes None.
            MessagingCenter.Subscribe<MyUserData>(this, "UserDataUpdated", OnUserDataChanged);
        }

        public override async Task ReloadDataAysnc()
        {
            // A call made while a reload is running returns at once, so show, refresh and purchase
            // triggers don't run reloads side by side.
            if (IsBusy)
                return;
            IsBusy = true;
            // Stamped at the start of the reload, so the 10-second refresh throttle counts from
            // when this reload began.
            lastRefreshTime = DateTime.Now;
            singlesLoader.State = LoaderState.Loading;
            singlesLoader.RaiseStateChanged();
            // The steps run in order: invalidate the user library, then subscriptions, then
            // content. Reviews load only when LoadSingles returns true.
            await dataAggregator.InvalidateUserLibrary();
            await LoadSubscriptions();
            var success = await LoadSingles();
            if (success)
                success = await LoadReviews();
            // ServerTimeout is true if either step failed. For example, if content succeeds but
            // the review list fails to reload, success is false and ServerTimeout becomes true.
            ServerTimeout = !success;
            // Raised again because LoadSingles has moved the loader to Completed or NetworkError.
            singlesLoader.RaiseStateChanged();
            OnPropertyChanged("ReviewProvider");
            IsBusy = false;
        }

        public override void OnWillShow(bool isFirstTime)
        {
            base.OnWillShow(isFirstTime);
            if (isFirstTime)
            {
                // Runs only on the first show. The provider is given InitReview so that it can
                // attach this screen's commands to each review.
                ReviewProvider = dataAggregator.CreateReviewProvider(Series.Data.Id, InitReview);
                // Any change to the provider's data re-raises ReviewProvider so that bindings to
                // it refresh.
                ReviewProvider.OnDataChanged += (sender, args) => OnPropertyChanged("ReviewProvider");
                SwitchViewModel = new ReviewSwitchViewModel { ReviewProvider = ReviewProvider, SwitchReviewCommand = SwitchReviewCommand };
                // Called after ReviewProvider and SwitchViewModel exist, because subclass item
                // factories such as the review list read them.
                ConfigureInflater();
            }
        }

        public override async void OnDidShow()
        {
            // Marks the series widget visible, then runs a full reload on every show, not only the
            // first.
            Series?.SetSeriesScreenVisible(true);
            await ReloadDataAysnc();
        }

        public override void OnWillHide()
        {
            base.OnWillHide();
            Series?.SetSeriesScreenVisible(false);
        }

        public override void OnWillClose()
        {
            // Removes the subscription made in the constructor.
            MessagingCenter.Unsubscribe<MyUserData>(this, "UserDataUpdated");
            base.OnWillClose();
        }

        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set { SetProperty(ref allItemsCollection, value); }
        }

        public int DescriptionMaxLines
        {
            get { return descriptionMaxLines; }
            set { SetProperty(ref descriptionMaxLines, value); }
        }

        /// <summary>
        /// Reviews
        /// </summary>
        public ReviewProvider ReviewProvider
        {
            get { return reviewProvider; }
            set { SetProperty(ref reviewProvider, value); }
        }
        public Review MyReview
        {
            get { return myReview; }
            set
            {
                // The value is pushed into ReviewViewModel and the ReviewViewModel node is
                // refreshed even when SetProperty reports no change, unlike Foliants and
                // Subscriptions, which notify only on change.
                SetProperty(ref myReview, value);
                ReviewViewModel.MyReview = value;
                AllItemsCollection.NodeChanged("ReviewViewModel");
            }
        }
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetProperty(ref isRefreshing, value); }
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

        /// <summary>
        ///  Common 
        /// </summary>
        public ILoader Loader
        {
            get { return loader; }
            set { SetProperty(ref loader, value); }
        }

        public SeriesWidget Series
        {
            get { return series; }
            set { SetProperty(ref series, value); }
        }
        public ShelfWidget Foliants
        {
            get { return foliants; }
            set
            {
                // LoadSingles stores null here when the shelf has no items.
                if (SetProperty(ref foliants, value))
                    AllItemsCollection.NodeChanged("Foliants");
            }
        }
        public List<Subscription> Subscriptions
        {
            get { return subscriptions; }
            set
            {
                // LoadSubscriptions stores null when there are no subscriptions. The series
                // widget, when present, gets the same list.
                if (SetProperty(ref subscriptions, value))
                {
                    AllItemsCollection.NodeChanged("Subscriptions");
                    if (Series != null)
                        Series.Subscriptions = value;
                }
            }
        }

        public UICollection<IWidget> Singles
        {
            get { return singles; }
            set { SetProperty(ref singles, value); }
        }

        /// <summary>
        /// Virtual so that a subclass can keep its own backing field and route the groups through
        /// an adapter.
        /// </summary>
        public virtual ObservableCollection<SeriesGroupViewModel> Groups
        {
            get { return groups; }
            set { SetProperty(ref groups, value); }
        }
        public bool IsEpisodesNotify
        {
            get { return isEpisodesNotify; }
            set { SetProperty(ref isEpisodesNotify, value); }
        }

        ICommand writeReviewCommand;
        /// <summary>
        /// Each command is created on first access and reused after that.
        /// </summary>
        public ICommand WriteReviewCommand => writeReviewCommand ?? (writeReviewCommand = new AsyncCommand(OnExecutedWriteReview));
        ICommand editReviewCommand;
        public ICommand EditReviewCommand => editReviewCommand ?? (editReviewCommand = new AsyncCommand(OnExecutedEditReview));
        ICommand expandDescriptionCommand;
        public ICommand ExpandDescriptionCommand => expandDescriptionCommand ?? (expandDescriptionCommand = new SyncCommand(OnExecutedExpandDescription));
        ICommand showProfileCommand;
        public ICommand ShowProfileCommand => showProfileCommand ?? (showProfileCommand = new AsyncCommand<User>(OnExecutedShowProfile));
        ICommand voteForCommand;
        public ICommand VoteForCommand => voteForCommand ?? (voteForCommand = new AsyncCommand<Review>(OnExecutedVoteFor));
        ICommand switchReviewCommand;
        public ICommand SwitchReviewCommand => switchReviewCommand ?? (switchReviewCommand = new SyncCommand<SortType>(OnExecutedSwitchReview));

        ICommand refreshCommand;
        public ICommand RefreshCommand => refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));
        async Task OnExecutedRefresh()
        {
            // A refresh while busy, or within 10 seconds of the last reload start, only waits one
            // second before clearing IsRefreshing. For example, a pull 4 s after a reload began
            // reloads nothing.
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                // Pull-to-refresh forces both the user's review and the review list to be fetched
                // again.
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
        bool CanExecuteRefresh()
        {
            // Off Android the command can always execute and only OnExecutedRefresh applies the
            // throttle. On Android the same busy and 10-second checks also gate CanExecute.
            return Device.OS != TargetPlatform.Android ||
             !IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10);
        }
        ICommand expandReviewCommand;
        public ICommand ExpandReviewCommand => expandReviewCommand ?? (expandReviewCommand = new SyncCommand<Review>(OnExecutedExpandReview));
        ICommand subscribeCommand;
        public ICommand SubscribeCommand => subscribeCommand ?? (subscribeCommand = new AsyncCommand<Subscription>(OnExecutedSubscribe, CanExecuteSubscribe));
        async Task OnExecutedSubscribe(Subscription subscription)
        {
            // If TryAuthAsync returns false, the purchase is not attempted.
            if (!await uiActionsSerivice.TryAuthAsync())
                return;

            var result = await purchaseFasadeService.PurchaseSeriesSubscriptionAsync(subscription);
            // A success triggers a full reload so that subscriptions and purchase states are
            // fetched again. A failure shows a generic error only when the result reports no
            // custom dialog.
            if (result.IsSuccess)
                await ReloadDataAysnc();
            else if (!result.HasCustomDialog)
                await uiActionsSerivice.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok, false);
        }

        bool CanExecuteSubscribe(Subscription subscription)
        {
            return purchaseFasadeService.CanPurchaseSeriesSubscription(subscription);
        }

        ICommand purchaseBundleCommand;
        public ICommand PurchaseBundleCommand => purchaseBundleCommand ?? (purchaseBundleCommand = new AsyncCommand<BundleViewModel>(OnExecutedPurchaseBundle, CanExecutePurchaseBundle));
        async Task OnExecutedPurchaseBundle(BundleViewModel bundle)
        {
            if (!await uiActionsSerivice.TryAuthAsync())
                return;

            // Same flow as the subscription purchase, applied to the bundle's model.
            var result = await purchaseFasadeService.PurchaseBundleAsync(bundle.Model);
            if (result.IsSuccess)
                await ReloadDataAysnc();
            else if (!result.HasCustomDialog)
                await uiActionsSerivice.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok, false);
        }

        bool CanExecutePurchaseBundle(BundleViewModel bundle) => purchaseFasadeService.CanPurchaseBundle(bundle.Model);

        bool needReloadReviews = true;
        bool needUpdateReview = true;
        Task OnExecutedWriteReview()
        {
            // The flags are set before navigating, so the next reload refetches the user's review
            // and the list whether or not OnReviewWritten is called.
            needReloadReviews = true;
            needUpdateReview = true;
            return uiActionsSerivice.MainPageNavigator.PushScreenAsync<WriteReviewViewModel>(vm =>
             {
                 vm.SetupForSeriesReview(Series.Data.Name, Series.Data.Id, OnReviewWritten);
             });
        }
        Task OnExecutedEditReview()
        {
            needReloadReviews = true;
            needUpdateReview = true;
            return uiActionsSerivice.MainPageNavigator.PushScreenAsync<WriteReviewViewModel>(vm =>
            {
                // Unlike the write path, editing also passes the current myReview to the review
                // screen.
                vm.SetupForSeriesReview(Series.Data.Name, Series.Data.Id, OnReviewEdited, myReview);
            });
        }
        async Task OnExecutedVoteFor(Review parametr)
        {
            if(!await uiActionsSerivice.TryAuthAsync())
                return;
            // Voting requires sign-in. A failed vote shows an error unless the result reports a
            // custom dialog.
            var result = await dataAggregator.VoteForReviewAsync(parametr);
            if (!result.IsSuccess && !result.HasCustomDialog)
                await uiActionsSerivice.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok, false);
        }
        Task OnExecutedShowProfile(User parametr)
            => uiActionsSerivice.ContentItemsNavigator.NavigateToProfileAsync(parametr);
        void OnExecutedSwitchReview(SortType parametr)
        {
            // The sort switch happens inside the provider, and the property is re-raised so that
            // bindings read the switched list.
            reviewProvider.Switch(parametr);
            OnPropertyChanged("ReviewProvider");
        }

        void OnExecutedExpandDescription()
        {
            // Toggles between the two states: 4 becomes 0, and any other value becomes 4. The
            // inflater is then told this row changed.
            DescriptionMaxLines = DescriptionMaxLines == DefaultMaxLines ? 0 : DefaultMaxLines;
            AllItemsCollection?.ItemUpdated(this);
        }

        void OnExecutedExpandReview(Review review)
        {
            // Same toggle as the description, applied to one review's MaxLines, and only that
            // review's row is reported as updated.
            review.MaxLines = review.MaxLines == SeriesViewModel.DefaultMaxLines ? 0 : DefaultMaxLines;
            AllItemsCollection?.ItemUpdated(review);
        }
        void OnReviewWritten()
        {
            needUpdateReview = true;
            needReloadReviews = true;
        }
        void OnReviewEdited()
        {
            needUpdateReview = true;
            needReloadReviews = true;
        }
        /// <summary>
        /// Attaches this screen's expand, profile and vote commands to each review.
        /// </summary>
        void InitReview(Review review)
        {
            review.ExpandCommand = ExpandReviewCommand;
            review.ProfileCommand = ShowProfileCommand;
            review.VoteForCommand = VoteForCommand;
        }

        async Task LoadSubscriptions()
        {
            
            // Each subscription gets the shared SubscribeCommand. An empty result is stored as
            // null rather than as an empty list.
            var subscriptionGroups = await dataAggregator.GetSubscriptoins(Series.Data.Id);
            foreach (var subscription in subscriptionGroups)
            {
                subscription.SubscribeCommand = SubscribeCommand;
            }
            Subscriptions = subscriptionGroups.Count > 0 ? subscriptionGroups : null;
        }
        DateTime lastRefreshTime = DateTime.MinValue;
        async Task<bool> LoadSingles()
        {
            // The loader is exposed during loading and cleared only on success. On failure it
            // stays set in the NetworkError state.
            Loader = singlesLoader;

            var newGroups = await dataAggregator.GetSeriesContentsAsunc(Series.Data.Id);

            // The shelf is requested once and reused across reloads. If the factory returns
            // something that isn't a ShelfWidget, the cast yields null, the shelf is skipped, and
            // the next reload asks the factory again.
            foliantsWidget = foliantsWidget ?? layoutFactory.GetFoliantsShelf(Series.Data.Id) as ShelfWidget;

            if (foliantsWidget != null)
            {
                await foliantsWidget.ReloadData();
                Foliants = foliantsWidget.Wigets.Count > 0 ? foliantsWidget : null;
            }

            // Success reflects only whether the content server was enabled. Shelf and group
            // loading do not change it.
            var success = newGroups.ServerEnabled;
            // тут мы создаем все группы и кладем их в наблюдаемую коллекцию
            var groupViewModels = new ObservableCollection<SeriesGroupViewModel>(newGroups.Data.Select(g => new SeriesGroupViewModel(g, this)));
            // а теперь для всех пакетов этих групп надо определить цену
            foreach (var b in groupViewModels.SelectMany(g => g.Bundles))
            {
                // Purchase info is fetched one bundle at a time, in order, and all of it is
                // fetched before group loading starts.
                var purchaseInfo = await purchaseFasadeService.GetBundlePurchaseInfo(b.Model);
                b.SetPurchaseData(purchaseInfo.InApp, purchaseInfo.IsPurchased, PurchaseBundleCommand);
            }
            // а теперь запускаем загрузку всех групп (параллельно)
            await Task.WhenAll(groupViewModels.Select(vm => vm.LoadData(layoutFactory))); 
            // и выставляем что закончили
            if (success)
            {
                singlesLoader.State = LoaderState.Completed;
                Loader = null;
            }
            else
                singlesLoader.State = LoaderState.NetworkError;
            
            // Assigned only after every group has loaded, so the Groups setter, including
            // overrides, receives fully loaded view models.
            Groups = groupViewModels;

            return success;
        }

        async Task<bool> LoadReviews()
        {
            // Each part runs only when its flag is set, and a failed part leaves its flag set so
            // the next reload retries it. For example, a review fetch with ServerEnabled false
            // keeps needUpdateReview true and returns false.
            var success = true;
            if (needUpdateReview)
            {
                var reviewResult = await dataAggregator.GetUserReviewAsync(Series.Data.Id);
                // MyReview changes only when IsSuccess is true. A result with IsSuccess false but
                // ServerEnabled true clears the flag and keeps the old review.
                if (reviewResult.IsSuccess)
                    MyReview = reviewResult.Data;

                needUpdateReview = !reviewResult.ServerEnabled;
                success = success && reviewResult.ServerEnabled;
            }
            if (needReloadReviews)
            {
                // The result of Reload decides the flag: true clears it, and false keeps it for
                // the next reload.
                needReloadReviews = !await ReviewProvider.Reload();
                success = success && !needReloadReviews;
            }
            return success;
        }

        void OnUserDataChanged(MyUserData data) 
        {
            // Going through the MyReview setter also clears ReviewViewModel and refreshes its
            // node.
            if(data.AuthType == AuthType.None)
                MyReview = null;
        }
    }
}
