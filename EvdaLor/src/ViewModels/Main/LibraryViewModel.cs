/*
 * Builds the library screen from several optional blocks: recent, free and vision shelves, a
 * featured block and the user's purchased series grouped under a localized title. On its first
 * show, OnWillShow registers named nodes with a ViewModelInflater in display order.
 * ReloadDataAysnc then fills each block from the layout factory and private content service, and a
 * block setter calls NodeChanged with the node's name so the inflater refreshes that row. Reloads
 * start from the loader's retry, pull-to-refresh, episode state changes and login. Logout clears
 * the series and the recent shelf.
 */
using Autofac;

using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    class LibraryViewModel : ViewModelBase, IAuthRequest, IListPageViewModel, IRefreshebleViewModel
    {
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

        /// <summary>
        /// AllItemsCollection is created only in OnWillShow, so this setter and the other block
        /// setters need the first show to have run before they change a value. The early return
        /// skips NodeChanged when the same instance is assigned again.
        /// </summary>
        public ShelfWidget RecentlyShelf 
        {
            get { return recentlyShelf; } 
            set 
            {
                if (value == recentlyShelf)
                    return;
                
                SetProperty(ref recentlyShelf, value); 
                // The node name matches the key registered in OnWillShow, so only this row is
                // re-inflated.
                AllItemsCollection.NodeChanged("RecentlyShelf");
            }
        }

        public ShelfWidget FreeShelf
        {
            get { return freeShelf; }
            set 
            {
                if (freeShelf == value)
                    return;
                
                SetProperty(ref freeShelf, value); 
                AllItemsCollection.NodeChanged("FreeShelf");
            }
        }

        public UICollection<IWidget> Series 
        {
            get { return series; } 
            set { SetProperty(ref series, value); }
        }

        public ShelfWidget VisionShelf 
        {
            get { return visionShelf; }
            set 
            {
                if (value == visionShelf)
                    return;
                
                SetProperty(ref visionShelf, value); 
                AllItemsCollection.NodeChanged("VisionShelf");
            }
        }

        public FeaturedWidget Featured 
        {
            get { return featured; }
            set 
            {
                if (featured == value)
                    return;
                
                SetProperty(ref featured, value); 
                AllItemsCollection.NodeChanged("Featured");
            }
        }

        public ILoader Loader 
        {
            get { return loader; }
            set { SetProperty(ref loader, value); }
        }

        public bool HasContent 
        {
            get { return hasContent; } 
            set { SetProperty(ref hasContent, value); }
        }

        public ICommand GotoShopCommand
        {
            get
            {
                return gotoShopCommand ?? (gotoShopCommand = new AsyncCommand(OnExecutedGotoShop));
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));
            }
        }


        private ViewModelInflater allItemsCollection;
        private bool isRefreshing;
        /// <summary>
        /// Cached widget returned by the layout factory and reused across reloads. recentlyShelf
        /// exposes it only while it has items and is null otherwise. The free, vision and featured
        /// pairs follow the same pattern.
        /// </summary>
        private ShelfWidget recentlyWidget;
        private ShelfWidget recentlyShelf;
        private ShelfWidget freeWidget;
        private ShelfWidget freeShelf;
        private UICollection<IWidget> series;
        private ShelfWidget visionWidget;
        private ShelfWidget visionShelf;
        private FeaturedWidget featuredWidget;
        private FeaturedWidget featured;
        private ILoader loader;
        private bool hasContent;
        private ICommand gotoShopCommand;
        private ICommand refreshCommand;
        /// <summary>
        /// The series widgets are handed to this groupper as one block, and OnWillShow adds it to
        /// the inflater as the "groupper" collection.
        /// </summary>
        private readonly SeriesGroupper groupper = new SeriesGroupper(AppResources.MySeries);
        private readonly ILoader libraryLoader;
        private readonly IUIFacadeService uiFacadeService;
        private readonly ILayoutFactory layoutFactory;
        private readonly IPrivateContentService privateContentService;
        private readonly ISubscriptionService subscriptionService;
        /// <summary>
        /// Ids of the series the current Series collection was built from. ReloadSeries compares
        /// against them to decide whether to rebuild.
        /// </summary>
        private readonly HashSet<int> seriesId = new HashSet<int>();
        /// <summary>
        /// MinValue makes the first pull-to-refresh pass the 10-second throttle in
        /// OnExecutedRefresh.
        /// </summary>
        private DateTime lastRefreshTime = DateTime.MinValue;
        /// <summary>
        /// Placeholder item with no content, registered as the "fakeRow" node on tablets.
        /// </summary>
        private readonly object fakeRow = new object();
        private readonly object bottomFakeRow = new BottomBorderFakeRow();



        public LibraryViewModel(IUIFacadeService uiFacadeService, ILayoutFactory layoutFactory, IPrivateContentService privateContentService, IUserService userService, ISubscriptionService subscriptionService)
        {
            this.uiFacadeService = uiFacadeService;
            this.layoutFactory = layoutFactory;
            this.privateContentService = privateContentService;
            this.subscriptionService = subscriptionService;

            Series = new UICollection<IWidget>(forceInitialization: true);
            privateContentService.EpisodeStateChanged += OnEpisodeStateChanged;
            userService.LoginStateChanged += OnLoginStateChanged;

            libraryLoader = new DefaultLoader();
            // The loader starts in Loading, and its retry callback runs a full reload.
            libraryLoader.State = LoaderState.Loading;
            libraryLoader.Initialize(null, null, () => ReloadDataAysnc());

            CachedDataInited = false;
            // HasContent starts true so that the empty state is not shown before the first reload
            // reports the real value.
            HasContent = true;
        }

        public override void OnWillShow(bool isFirstTime)
        {
            if (isFirstTime)
            {
                // Phones get a plain inflater. Tablets register fakeRow and Featured first, mark
                // Featured and RecentlyShelf as left nodes and fakeRow as a mirror node, which the
                // tablet inflater uses for placement.
                if (General.IsPhone)
                {
                    AllItemsCollection = new ViewModelInflater();
                }
                else
                {
                    var tabletInflater = new ViewModelInflater.TabletViewModelInflater();
                    tabletInflater.AddItem("fakeRow", () => fakeRow, null);
                    tabletInflater.AddItem("Featured", () => Featured, null);
                    tabletInflater.SetLeftNodes("Featured", "RecentlyShelf");
                    tabletInflater.SetMirrorNodes("fakeRow");

                    AllItemsCollection = tabletInflater;
                }

                // Nodes are added in display order. On a phone this gives RecentlyShelf, FreeShelf
                // (Android only), the series groups and VisionShelf. A tablet prefixes fakeRow and
                // Featured and adds bottomFakeRow before VisionShelf.
                AllItemsCollection.AddItem("RecentlyShelf", () => RecentlyShelf, null);

                if (Device.OS == TargetPlatform.Android)
                    AllItemsCollection.AddItem("FreeShelf", () => FreeShelf, null);

                AllItemsCollection.AddCollection("groupper", () => groupper);

                if (!General.IsPhone)
                    AllItemsCollection.AddItem("bottomFakeRow", () => (object) bottomFakeRow, null);

                AllItemsCollection.AddItem("VisionShelf", () => VisionShelf, null);

                // Build runs once, after every node is registered. Later changes reach the
                // inflater only through NodeChanged.
                AllItemsCollection.Build();
            }
        }

        /// <summary>
        /// Reloads every block in order. IsBusy drops overlapping calls, and is cleared even when a
        /// step throws.
        /// </summary>
        public override async Task ReloadDataAysnc()
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                // HasContent is reset before loading so an earlier empty result does not stay on
                // screen during the reload.
                HasContent = true;
                lastRefreshTime = DateTime.Now;
                libraryLoader.State = LoaderState.Loading;
                libraryLoader.RaiseStateChanged();

                // The library is invalidated before any widget reloads, so the widgets read
                // refreshed data.
                await privateContentService.InvalidateLibrary();

                Loader = libraryLoader;
                // The factory is asked for the widget only once, then the cached instance is
                // reused. A shelf with zero items is hidden by setting it to null.
                recentlyWidget = recentlyWidget ?? layoutFactory.GetResentlyShelf() as ShelfWidget;
                if (recentlyWidget != null)
                {
                    await recentlyWidget.ReloadData();
                    RecentlyShelf = recentlyWidget.Wigets.Count > 0 ? recentlyWidget : null;
                }
                else
                {
                    RecentlyShelf = null;
                }

                if (Device.OS == TargetPlatform.Android)
                {
                    freeWidget = freeWidget ?? layoutFactory.GetFreeShelf() as ShelfWidget;
                    // The free shelf is loaded only on Android and only when the recent shelf is
                    // hidden. With one recent item, FreeShelf becomes null. With none, the free
                    // widget is reloaded and shown if it has items.
                    if (RecentlyShelf == null && freeWidget != null)
                    {
                        await freeWidget.ReloadData();
                        FreeShelf = freeWidget.Wigets.Count > 0 ? freeWidget : null;
                    }
                    else
                    {
                        FreeShelf = null;
                    }
                }

                if (!General.IsPhone)
                {
                    featuredWidget = featuredWidget ?? layoutFactory.GetFeatured() as FeaturedWidget;
                    if (featuredWidget != null)
                        await featuredWidget.ReloadData();
                    // When featuredWidget is null, the ?. makes the left side null, null > 0 is
                    // false, and Featured becomes null.
                    Featured = featuredWidget?.Data.Count > 0 ? featuredWidget : null;
                }

                // Series reload between Featured and VisionShelf, the same order their nodes
                // appear in the layout.
                await ReloadSeries();

                visionWidget = visionWidget ?? layoutFactory.GetVisionShelf(true) as ShelfWidget;
                if (visionWidget != null)
                {
                    await visionWidget.ReloadData();
                    VisionShelf = visionWidget.Wigets.Count > 0 ? visionWidget : null;
                }
                else
                {
                    VisionShelf = null;
                }
            
                // The assignment sets ServerTimeout to whether the service is unsynchronized, and
                // the branch tests that value. When unsynchronized, the loader stays visible with
                // a network error. Otherwise Loader is cleared and the loading indicator goes
                // away.
                if (ServerTimeout = !privateContentService.Syncronized)
                {
                    libraryLoader.State = LoaderState.NetworkError;
                    libraryLoader.RaiseStateChanged();
                }
                else
                {
                    Loader = null;
                }

                HasContent = privateContentService.HasContent;
                // This is set even on the network-error path, since the blocks were filled from
                // the data that was available.
                CachedDataInited = true;
            }
            catch (Exception)
            {
                // A reload that throws ends as an unsynchronized one does: the loader shows the
                // network error, and its retry or the next show reloads.
                ServerTimeout = true;
                Loader = libraryLoader;
                libraryLoader.State = LoaderState.NetworkError;
                libraryLoader.RaiseStateChanged();
            }
            finally
            {
                IsBusy = false;
            }
        }



        private Task OnExecutedGotoShop()
        {
            // The target is the first configured section whose Type is Shop.
            return uiFacadeService.MainPageNavigator.ChangeSectionAsync(ScreenSectionConfig.Instance.Sections.FirstOrDefault(s => s.Type == SectionType.Shop));
        }

        /// <summary>
        /// Every change of episode state triggers a full reload. If a reload is already running,
        /// the IsBusy check in ReloadDataAysnc drops this one.
        /// </summary>
        private async void OnEpisodeStateChanged(object sender, List<SeriesEpisode> seriesEpisodes)
        {
            await ReloadDataAysnc();
        }

        private async void OnLoginStateChanged(object sender, bool loggedIn)
        {
            if (loggedIn)
            {
                await ReloadDataAysnc();
            }
            else
            {
                // On logout the series, the recent shelf and the id set are cleared. An empty
                // seriesId makes the next ReloadSeries rebuild, whatever the counts.
                HasContent = false;
                Series = new UICollection<IWidget>(true);
                RecentlyShelf = null;
                seriesId.Clear();
            }
        }

        private async Task OnExecutedRefresh()
        {
            // Refresh is throttled to one reload per 10 seconds. A pull 5 seconds after the last
            // reload, or one made while busy, only waits 1 second before the spinner is cleared.
            if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10.0))
            {
                privateContentService.SetNeedReload(false);
                if (!General.IsPhone)
                {
                    // The layout factory is told this only off phones, where the featured block it
                    // supplies is used.
                    layoutFactory.SetNeedReload(false);
                }
                await ReloadDataAysnc();
            }
            else
            {
                await Task.Delay(1000);
            }
            // IsRefreshing is cleared on both paths, which stops the pull-to-refresh indicator.
            IsRefreshing = false;
        }

        private bool CanExecuteRefresh()
        {
            // Only on WinPhone does the command disable itself during the throttle window. Other
            // platforms keep it enabled and rely on the check in OnExecutedRefresh.
            return Device.OS != TargetPlatform.WinPhone || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10.0));
        }

        private async Task ReloadSeries()
        {
            List<Series> newSeries = await privateContentService.GetPurchasedSeriesAsync(false);
            List<Subscription> subscriptions = (await subscriptionService.GetSubscriptoins(newSeries)).ToList();

            // A rebuild is needed if the count changed or any incoming id is not yet known. For
            // example, with seriesId {1,2} and incoming series 2 and 3, the counts match but 3 is
            // missing, so the widgets are rebuilt.
            var needRebuild = !(newSeries.Count == seriesId.Count);
            foreach (var series in newSeries)
            {
                if (!seriesId.Contains(series.Id))
                    needRebuild = true;
            }

            if (needRebuild)
            {
                seriesId.Clear();
                foreach (var series in newSeries)
                {
                    seriesId.Add(series.Id);
                }
                // Each widget comes from layoutFactory.GetWiget. The loop below casts every one to
                // SeriesWidget, so a widget of another type throws there and ends in the reload's
                // catch.
                Series = new UICollection<IWidget>(
                    newSeries.Select(s => layoutFactory.GetWiget(s)));
            }

            // This runs on every reload, rebuilt or not, so existing widgets also get fresh data
            // and subscription state.
            foreach (var iWidget in Series)
            {
                var widget = (SeriesWidget) iWidget;
                await widget.LoadData();
                var seriesSubscriptions = subscriptions.Where(s => s.SeriesId == widget.Data.Id).ToList();
                // A series gets the first active subscription matching its id. It can subscribe if
                // any matching subscription allows it. When nothing matches, these are null and
                // false.
                widget.ActiveSubscription = seriesSubscriptions.FirstOrDefault(s => s.IsActive);
                widget.CanSubscribe = seriesSubscriptions.Any(s => s.CanSubscribe);
            }

            // The groupper gets the collection only when a new instance was created. Otherwise it
            // already holds the same one.
            if (needRebuild)
                groupper.SetCollection(Series);
        }
    }
}
