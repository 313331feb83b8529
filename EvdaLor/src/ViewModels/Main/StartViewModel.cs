/*
 * Builds the start screen's scrolling feed from a featured widget, a reading-now shelf, a shop
 * shortcut, an optional game widget and the news collection, all arranged by a ViewModelInflater.
 * ReloadDataAysnc is the main path: a one-time iOS sign-in attempt, a one-time cached fill, then a
 * library invalidation, a widget reload and, only if the shop layout loaded, a news reload. Each
 * widget property setter tells the inflater which named node changed, so node names must match the
 * property names. Login changes, episode updates and pull-to-refresh all re-enter this reload
 * path, and lastRefreshTime throttles refresh to once per ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Reader;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    internal class StartViewModel : ViewModelBase, IRefreshebleViewModel, IListPageViewModel
    {

        #region Indentities

        /// <summary>
        /// Set after the first CheckiOSAuth so the sign-in prompt is attempted only on the first
        /// reload.
        /// </summary>
        private bool authInited;

        /// <summary>
        /// Backing fields for the exposed widgets; these stay null while the matching widget has no
        /// items, so the inflater drops the row.
        /// </summary>
        private FeaturedWidget featured;
        private ShelfWidget readingNow;
        private ILoader loader;
        private GameWidget gameWidget;
        private bool isRefreshing;
        private ProfileAttacher profileAttacher;
        private ViewModelInflater allItemsCollection;


        private ICommand gotoShopCommand;
        private ICommand navigateToProfileCommand;
        private ICommand expandActionCommand;
        private ICommand navigateToPageCommentCommand;
        private ICommand navigateToDetailsCommand;
        private ICommand gamePromotionCommand;
        private ICommand refreshCommand;
        private ICommand likeNewsCommand;
        private ICommand navigateToActionAffectedItem;

        private readonly ILayoutFactory layoutFactory;
        private readonly IUserService userService;
        private readonly IUIFacadeService uiFacadeService;
        private readonly ISocialService socialService;
        private readonly IPrivateContentService privateContentService;
        private readonly IUIActionsSerivice uiActionsSerivice;
        private readonly ILoader layoutLoader;

        /// <summary>
        /// Factory instances, fetched once and reused even when empty; Featured and ReadingNow only
        /// point at them when they have data.
        /// </summary>
        private ShelfWidget readingNowWidget;
        private FeaturedWidget featuredWidget;
        /// <summary>
        /// Starts true, so GotoShopCommand is null until the content service reports that there is
        /// no content.
        /// </summary>
        private bool hasContent = true;
        /// <summary>
        /// MinValue makes the first refresh always pass the ten-second throttle.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;

        /// <summary>
        /// Placeholder object that fills the tablet inflater's mirror node.
        /// </summary>
        private readonly object fakeRow = new object();
        #endregion

        #region Constructors

        public StartViewModel(ILayoutFactory layoutFactory, IUIFacadeService uiFacadeService, IUIActionsSerivice uiActionsSerivice,
                             IUserService userService, ISocialService socialService, IBelmeMexSdk belmeMexSdk, IPrivateContentService privateContentService)
        {
            this.userService = userService;
            this.layoutFactory = layoutFactory;
            this.uiFacadeService = uiFacadeService;
            this.socialService = socialService;
            this.privateContentService = privateContentService;
            this.uiActionsSerivice = uiActionsSerivice;
            userService.LoginStateChanged += OnLoginStateChanged;
            privateContentService.EpisodeStateChanged += OnEpisodeUpdated;

            NewsProvider = new NewsProvider(socialService, userService, uiFacadeService, belmeMexSdk, this);
            // The loader starts in the Loading state, and ReloadDataAysnc is passed to Initialize
            // as its callback.
            layoutLoader = new DefaultLoader {State = LoaderState.Loading};
            layoutLoader.Initialize(null, null, ReloadDataAysnc);
            CachedDataInited = false;
        }

        #endregion

        #region Overrides

        public override void OnWillShow(bool isFirstTime)
        {
            Logger.Info("StartViewModel begin");

            base.OnWillShow(isFirstTime);
            // The inflater is built only once; later shows reuse it.
            if (isFirstTime)
            {
                ConfigureInflater();
            }

            Logger.Info("StartViewModel end");
        }

        public override async Task ReloadDataAysnc()
        {
            Logger.Info("StartViewModel begin");
            IsBusy = true;
            
            // Runs CheckiOSAuth once, before any data is loaded.
            if (!authInited)
            {
                await CheckiOSAuth();
                authInited = true;
            }

            // Set at the start of the reload, so the refresh throttle counts from when the last
            // reload began.
            lastRefreshTime = DateTime.Now;
            if(!CachedDataInited)
            {
                await InitCachedDataAsync();
            }

            Logger.Info("StartViewModel init cache");

            await privateContentService.InvalidateLibrary();
            var wigetLoaded = await ReloadWigets(false);

            // The short-circuit skips the news reload when the shop layout failed, and then
            // ServerTimeout is also set.
            var newsLoaded = wigetLoaded && await NewsProvider.Reload(false);
            ProfileAttacher = NewsProvider.ProfileAttacher;

            // Set to true whatever InitCachedDataAsync decided, so the cached fill runs at most
            // until one reload completes.
            CachedDataInited = true;

            ServerTimeout = !newsLoaded;
            IsBusy = false;
        }
        #endregion

        #region Properties

        public NewsProvider NewsProvider { get; private set; }

        public FeaturedWidget Featured
        {
            get { return featured; }
            set
            {
                // Returning early avoids a NodeChanged call when the same widget is assigned
                // again.
                if (featured == value)
                    return;

                SetProperty(ref featured, value);
                AllItemsCollection.NodeChanged(nameof(Featured));
            }
        }
        public ShelfWidget ReadingNow
        {
            get { return readingNow; }
            set
            {
                if (readingNow == value)
                    return;

                SetProperty(ref readingNow, value);
                AllItemsCollection.NodeChanged(nameof(ReadingNow));
            }
        }

        public ILoader Loader
        {
            get { return loader; }
            set { SetProperty(ref loader, value); }
        }

        public GameWidget GameWidget
        {
            get { return gameWidget; }
            set
            {
                // SetProperty returns false when nothing changed, so the inflater is only told of
                // a real change.
                if (!SetProperty(ref gameWidget, value))
                    return;

                AllItemsCollection?.NodeChanged(nameof(GameWidget));
            }
        }
        
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetProperty(ref isRefreshing, value); }
        }

        public ProfileAttacher ProfileAttacher
        {
            get { return profileAttacher; }
            set { SetProperty(ref profileAttacher, value); }
        }

        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set { SetProperty(ref allItemsCollection, value); }
        }

        public bool HasContent
        {
            get { return hasContent; }
            set
            {
                SetProperty(ref hasContent, value);
                // GotoShopCommand depends on HasContent, so its node is refreshed whenever this is
                // set.
                AllItemsCollection?.NodeChanged(nameof(GotoShopCommand));
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Returns null while there is content, which empties the shop-shortcut node. The command
        /// is created once and then reused.
        /// </summary>
        public ICommand GotoShopCommand => !HasContent
                                                   ? gotoShopCommand ??
                                                     (gotoShopCommand = new AsyncCommand(OnExecutedGotoShop))
                                                   : null;

        public ICommand NavigateToProfileCommand
            => navigateToProfileCommand ?? (navigateToProfileCommand = new AsyncCommand<User>(OnExecutedNavigateToProfile));

        public ICommand ExpandActionCommand =>
            expandActionCommand ?? (expandActionCommand = new SyncCommand<FriendAction>(OnExecutedExpandAction));

        public ICommand NavigateToPageCommentCommand =>
            navigateToPageCommentCommand ??
            (navigateToPageCommentCommand = new AsyncCommand<FriendAction>(OnExecutedNavigateToPageComment));

        /// <summary>
        /// The CanExecute check limits execution to FriendAction and News, the two types the
        /// handler accepts.
        /// </summary>
        public ICommand NavigateToDetailsCommand => navigateToDetailsCommand ??
                                                    (navigateToDetailsCommand =
                                                        new AsyncCommand<IDateable>(OnExecutedNavigateToDetails,
                                                            CanExecuteNavigateToDetails));

        public ICommand GamePromotionCommand => gamePromotionCommand ?? (gamePromotionCommand = new AsyncCommand(OnExecutedGamePromotion));

        public ICommand RefreshCommand => refreshCommand ??
                                         (refreshCommand =
                                             new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));

        public ICommand LikeNewsCommand => likeNewsCommand ??
                                           (likeNewsCommand = new AsyncCommand<News>(OnExecutedLikeNews));

        public ICommand NavigateToActionAffectedItemCommand => navigateToActionAffectedItem ??
                                                               (navigateToActionAffectedItem = new AsyncCommand<IContentItem>(OnExecutedNavigateToActionAffectedItem));


        #endregion

        #region Inflater

        /// <summary>
        /// On a phone a plain inflater is used. On a tablet, Featured, ReadingNow and the shop
        /// shortcut go in the left nodes, and fakeRow is the mirror node. Every node is registered
        /// under its property name, which is the key the setters pass to NodeChanged. Build is
        /// called only after all items and the news collection are added.
        /// </summary>
        private void ConfigureInflater()
        {

            if (Const.General.IsPhone)
            {
                AllItemsCollection = new ViewModelInflater();
            }
            else
            {
                var inflater = new ViewModelInflater.TabletViewModelInflater();
                inflater.AddItem("fakeRow", () => fakeRow);
                inflater.SetLeftNodes(nameof(Featured), nameof(ReadingNow), nameof(GotoShopCommand));
                inflater.SetMirrorNodes("fakeRow");
                AllItemsCollection = inflater;
            }

            AllItemsCollection.AddItem(nameof(Featured), () => Featured);
            // The shop-shortcut node exists only on tablets.
            if (!Const.General.IsPhone)
            {
                AllItemsCollection.AddItem(nameof(GotoShopCommand), () => GotoShopCommand);
            }
            AllItemsCollection.AddItem(nameof(ReadingNow), () => ReadingNow);
            AllItemsCollection.AddItem(nameof(GameWidget), () => GameWidget);
            AllItemsCollection.AddCollection("Collection", () => NewsProvider.Collection);
            AllItemsCollection.Build();
        }

        #endregion

        #region Private
        private async Task CheckiOSAuth()
        {
            if (Device.OS == TargetPlatform.iOS)
            {
                // The start's own section display has just run: the gate waits out the
                // navigator's 250 ms throttle, which would drop it.
                await Task.Delay((int)Const.General.AnimationDuration);
                await uiActionsSerivice.TryAuthAsync();
            }
        }

        /// <summary>
        /// Sign-in is required first, and a failed sign-in cancels the vote silently. The alert is
        /// skipped when the response brings its own dialog, so the user never sees two.
        /// </summary>
        private async Task OnExecutedLikeNews(News parametr)
        {

            var isLoggedin = await uiActionsSerivice.TryAuthAsync();
            if (!isLoggedin)
                return;

            var response = await socialService.VoteForNewsAsync(parametr);

            if (!response.IsSuccess && !response.HasCustomDialog)
            {
                await
                    uiFacadeService.DialogService.DisplayAlert(AppResources.Error,
                        response.Message,
                        AppResources.Ok, false);
            }
        }

        private Task OnExecutedNavigateToActionAffectedItem(IContentItem parametr)
        {
            return uiFacadeService.ContentItemsNavigator.NavigateToAsync(parametr);
        }

        /// <summary>
        /// A refresh runs only when no reload is busy and more than ten seconds have passed since
        /// the last one began. Otherwise it waits one second, so the spinner does not vanish at
        /// once. Both paths clear IsRefreshing at the end.
        /// </summary>
        private async Task OnExecutedRefresh()
        {
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
            {
                // Refresh clears both need-reload flags before reloading.
                privateContentService.SetNeedReload(false);
                layoutFactory.SetNeedReload(false);
                await ReloadDataAysnc();
            }
            else
            {
                await Task.Delay(1000);
            }

            IsRefreshing = false;
        }

        /// <summary>
        /// On platforms other than Android this always allows the command. On Android it uses the
        /// same busy and ten-second test as OnExecutedRefresh.
        /// </summary>
        private bool CanExecuteRefresh()
        {
            return Device.OS != TargetPlatform.Android
                   || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// A FriendAction opens the item it affected, and a News item opens itself. Any other type
        /// throws, a case CanExecuteNavigateToDetails rules out.
        /// </summary>
        private Task OnExecutedNavigateToDetails(IDateable parametr)
        {
            var action = parametr as FriendAction;
            if (action != null)
            {
                return uiFacadeService.ContentItemsNavigator.NavigateToAsync(action.AffectedItem);
            }

            var news = parametr as News;
            if (news != null)
            {
                return uiFacadeService.ContentItemsNavigator.NavigateToAsync(news);
            }

            throw new InvalidOperationException("Unknown item type");
        }

        private bool CanExecuteNavigateToDetails(IDateable parametr) => parametr != null
                                                                        && (parametr is FriendAction || parametr is News);

        private Task OnExecutedNavigateToProfile(User parametr) =>
            uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(parametr);

        /// <summary>
        /// The item is marked expanded first and then handed to the inflater, so its row is redrawn
        /// with the new state.
        /// </summary>
        private void OnExecutedExpandAction(FriendAction action)
        {
            action.IsExpanded = true;
            AllItemsCollection?.ItemUpdated(action);
        }

        /// <summary>
        /// Does nothing for actions whose widget is not a SingleWidget. If the single has not been
        /// purchased, the widget's own content command runs, and it must be an AsyncCommand or the
        /// cast throws. Otherwise the page-comment screen is pushed with a deferred loader for the
        /// commented page's image and a back action that pops it.
        /// </summary>
        private Task OnExecutedNavigateToPageComment(FriendAction action)
        {
            var widget = action.AffectedWidget as SingleWidget;
            if (widget == null)
                return Task.FromResult(true);

            if (widget.Data.PurchasedSingle == null)
            {
                return ((AsyncCommand)widget.NavigateToContentCommand).Execute(widget);

            }

            var comment = (PageComment)action.ActionResult;
            return uiFacadeService.MainPageNavigator.PushScreenAsync<PageCommentViewModel>(vm =>
            {
                vm.Setup(comment, () => widget.Data.PurchasedSingle.GetPageImageAsync(comment.PageNumber));
                vm.SetBackTask(() => uiFacadeService.MainPageNavigator.PopScreenAsync());
            });
        }

        private async Task OnExecutedGamePromotion()
        {
            await uiFacadeService.DialogService.DisplayAlert("Star Legends", "Рекламный текст", AppResources.Ok, false);
        }

        /// <summary>
        /// Changes to the first section whose type is Shop in the section config.
        /// </summary>
        private Task OnExecutedGotoShop()
            => uiFacadeService.MainPageNavigator.ChangeSectionAsync(ScreenSectionConfig.Instance.Sections.FirstOrDefault(s => s.Type == SectionType.Shop));

        /// <summary>
        /// When force is set, both need-reload flags are cleared first. The loader is shown as
        /// Loading, the featured widget and the shelf are reloaded and exposed only when they have
        /// items, and the loader is then hidden or switched to NetworkError depending on the shop
        /// layout. A game widget is kept only if its own reload succeeds. The return value is the
        /// shop-layout state, which ReloadDataAysnc uses to gate the news reload.
        /// </summary>
        private async Task<bool> ReloadWigets(bool force)
        {
            if (force)
            {
                privateContentService.SetNeedReload(false);
                layoutFactory.SetNeedReload(false);
            }

            layoutLoader.State = LoaderState.Loading;
            layoutLoader.RaiseStateChanged();
            Loader = layoutLoader;

            readingNowWidget = readingNowWidget ?? layoutFactory.GetReadingNowShelf() as ShelfWidget;
            featuredWidget = featuredWidget ?? layoutFactory.GetFeatured() as FeaturedWidget;
            if (featuredWidget != null)
            {
                await featuredWidget.ReloadData(false);
                // For example, a featured widget with zero entries sets Featured to null and
                // removes its row.
                Featured = featuredWidget.Data.Count > 0 ? featuredWidget : null;
            }

            if (readingNowWidget != null)
            {
                await readingNowWidget.ReloadData(false);
                ReadingNow = readingNowWidget.Wigets.Count > 0 ? readingNowWidget : null;
            }

            if (layoutFactory.IsShopLayoutLoaded)
            {
                Loader = null;
            }
            else
            {
                layoutLoader.State = LoaderState.NetworkError;
                Loader.RaiseStateChanged();
            }

            HasContent = privateContentService.HasContent;

            var game = await layoutFactory.GetGameWidget();
            if (game != null)
            {
                // The game widget can later hide itself by clearing this property, which updates
                // the inflater node.
                game.SetHideAction(() => GameWidget = null);
                var loaded = await game.ReloadDataAsync();
                if (!loaded)
                {
                    game = null;
                }
            }

            GameWidget = game;
            // Fixed half-second pause before reporting the result.
            await Task.Delay(500);

            return layoutFactory.IsShopLayoutLoaded;
        }

        /// <summary>
        /// Fills the feed by passing true to the widget and news reloads, where the normal path
        /// passes false.
        /// </summary>
        private async Task InitCachedDataAsync()
        {
            readingNowWidget = readingNowWidget ?? layoutFactory.GetReadingNowShelf() as ShelfWidget;
            featuredWidget = featuredWidget ?? layoutFactory.GetFeatured() as FeaturedWidget;
            if (featuredWidget != null)
            {
                await featuredWidget.ReloadData(true);
                Featured = featuredWidget.Data.Count > 0 ? featuredWidget : null;
            }

            if (readingNowWidget != null)
            {
                await readingNowWidget.ReloadData(true);
                ReadingNow = readingNowWidget.Wigets.Count > 0 ? readingNowWidget : null;
            }

            await NewsProvider.Reload(true);
            // The fill counts as done if either widget is shown or the news count differs from 1,
            // or 2 when a ProfileAttacher exists. For example, with no attacher, one news entry
            // and both widgets null, the result is false, so the next reload tries the fill again.
            CachedDataInited = ReadingNow != null || Featured != null || NewsProvider.Collection.Count != (NewsProvider.ProfileAttacher == null ? 1 : 2);
            await Task.Delay(250);
        }

        #endregion

        #region LoginState

        /// <summary>
        /// async void event handler. Both need-reload flags are set first. Signing in runs the full
        /// reload, including library invalidation and the cached fill. Signing out runs a forced
        /// widget reload, which clears the flags again, and then news only if the shop layout
        /// loaded.
        /// </summary>
        private async void OnLoginStateChanged(object sender, bool loggedIn)
        {
            privateContentService.SetNeedReload(true);
            layoutFactory.SetNeedReload(true);

            if (loggedIn)
            {
                await ReloadDataAysnc();
            }
            else
            {
                var widgetsLoaded = await this.ReloadWigets(true);
                bool newsLoaded = widgetsLoaded && await NewsProvider.Reload(false);
                ServerTimeout = !newsLoaded;

                ProfileAttacher = NewsProvider.ProfileAttacher;
            }
        }

        /// <summary>
        /// The episode list is not read. Only the reading-now shelf is reloaded, and ServerTimeout
        /// reflects the shop layout without touching news.
        /// </summary>
        private async void OnEpisodeUpdated(object sender, List<SeriesEpisode> episode)
        {
            if (readingNowWidget != null)
            {
                await readingNowWidget.ReloadData(false);
                ReadingNow = readingNowWidget.Wigets.Count > 0 ? readingNowWidget : null;
            }

            ServerTimeout = !layoutFactory.IsShopLayoutLoaded;
        }

        #endregion
    }
}
