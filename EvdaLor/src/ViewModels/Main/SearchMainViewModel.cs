/*
 * Backs a shop page that can switch to search, reloading three shelves (novels, bubble series,
 * vision) and exposing them as rows through a ViewModelInflater. On phone the AllItemsCollection
 * is swapped between the shop inflater and the search view model's inflater. On tablet one
 * inflater stays in place, and its two custom collections return an empty list for whichever mode
 * is inactive. Reloads come from login changes, the refresh command, the loader's retry callback
 * and OnDidShow after a failed sync, and IsBusy drops any that overlap. Each shelf setter calls
 * NodeChanged on the shop inflater so the view re-reads that row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
	internal class SearchMainViewModel : ViewModelBase, IRefreshebleViewModel, IListPageViewModel
	{
		#region Data
		
		/// <summary>
		/// MinValue lets the first refresh pass the 10 second throttle in OnExecutedRefresh and
		/// CanExecuteRefresh.
		/// </summary>
		DateTime lastRefreshTime = DateTime.MinValue;
		
		private ShopPageState state;
        private ViewModelInflater allItemsCollection;
		
		// Shelfs data:
		private ShelfWidget novelsWidget;
		private ShelfWidget novelsShelf;
		private SeriesShelf series;
        private ShelfWidget visionWidget;
        private ShelfWidget visionShelf;
		private string serachText;
		private ILoader loader;
		private bool isRefreshing;
		private ICommand navigateToBubbleSeriesCommand;
		private ICommand refreshCommand;
		private readonly ILayoutFactory layoutFactory;
		private readonly IPrivateContentService privateContentService;
		private readonly IUIFacadeService uiFacadeService;
		private readonly IContentService contentService;
		private bool needReload;
		private readonly ILoader layoutLoader;
		private readonly ViewModelInflater shopInflater;
		private readonly ViewModelInflater searchInflater;
		/// <summary>
		/// Row item with no data, used as the "fakeRow" node in the phone shop inflater and in the
		/// tablet inflater.
		/// </summary>
		private readonly object fakeRow = new object();
		#endregion
		
		public SearchMainViewModel(IContentService contentService, ILayoutFactory layoutFactory, IPrivateContentService privateContentService, IUIFacadeService uiFacadeService, IUserService userService, SearchViewModel searchViewModel)
		{
			this.layoutFactory = layoutFactory;
			this.privateContentService = privateContentService;
			this.uiFacadeService = uiFacadeService;
			SearchViewModel = searchViewModel;
			this.contentService = contentService;

			privateContentService.EpisodeStateChanged += OnEpisodeStateChanged;
			userService.LoginStateChanged += OnLoginStaeChanged;

			layoutLoader = new DefaultLoader { State = LoaderState.Loading };
            // The loader's retry callback runs a full reload, which is how the network error state
            // set in ReloadShopAsync recovers.
            layoutLoader.Initialize(null, null, () => ReloadDataAysnc());
			// Stays false until ReloadShopAsync finishes, whether or not the sync succeeded.
			CachedDataInited = false;

            // Setup Inflaters for Phone ans Tablet layouts:
            // Most object for each layout could be presented as ViewModelInflater's item factory.
            // But if one object should be presented on both layouts, ItemFactory for that object should be reusable.
		    shopInflater = new ViewModelInflater();
		    // On tablet the fake row goes into the tablet inflater instead, as a mirror node.
		    if (Const.General.IsPhone)
                shopInflater.AddItem("fakeRow", () => fakeRow);
		    shopInflater.AddItem("NovelsShelf", () => NovelsShelf);
		    shopInflater.AddItem("Series", () => Series);
            shopInflater.AddItem("VisionShelf", () => VisionShelf);
		    // Item factories are lambdas over the properties, so a shelf assigned after Build is
		    // picked up when its node is marked changed.
		    shopInflater.Build();
		    // The search inflater is owned and built by SearchViewModel and is only borrowed here.
		    searchInflater = searchViewModel.AllItemsCollection;
            // On tablet AllItemsCollection is set once here, and UpdateInflater needs it to be set
            // before it is called at the end of the constructor.
            if (!Const.General.IsPhone)
                AllItemsCollection = CreateTabletInflater();

            // Every query change goes through SerachText, so clearing the query also returns the
            // page to shop mode.
            SearchViewModel.SetOnQueryChangedCalback(text =>
            {
                SerachText = text;
            });
            SearchViewModel.SetOnSearchCallBack(() =>
            {
                State = ShopPageState.Search;
            });
            // Called directly because the State setter only calls UpdateInflater when the value
            // actually changes.
            UpdateInflater(ShopPageState.Shop);
		}

	    #region IRefreshebleViewModel impl

	    public override async Task ReloadDataAysnc()
	    {
	        // Skips overlapping reloads from login, refresh and OnDidShow. IsBusy is reset even
	        // if ReloadShopAsync throws, so later reloads still run.
	        if (IsBusy)
	            return;

            IsBusy = true;
            try
            {
                State = ShopPageState.Shop;
                SerachText = string.Empty;
                await ReloadShopAsync();
            }
            finally
            {
                IsBusy = false;
            }
        }

	    #endregion

	    public override async void OnDidShow()
	    {
	        base.OnDidShow();

	        // needReload is set after a failed sync or a login change, so a plain reshow does not
	        // refetch.
	        if (needReload)
	            await ReloadDataAysnc();
	    }

		#region Properties
		
		public ShopPageState State
		{
			get { return state; }
			set
			{
				// Assigning the current state again does nothing, and the collection is not
				// re-evaluated.
				if (SetProperty(ref state, value))
			        UpdateInflater(value);
			}
		}

        public ViewModelInflater AllItemsCollection
        {
            get { return allItemsCollection; }
            set { SetProperty(ref allItemsCollection, value); }
        }

		public SearchViewModel SearchViewModel { get; }

		public ShelfWidget NovelsShelf
		{
			get { return novelsShelf; }
			set
			{
				// The early return keeps NodeChanged from firing when the same shelf is assigned
				// again, because NodeChanged runs no matter what SetProperty returns.
				if (Equals(novelsShelf, value))
					return;

				SetProperty(ref novelsShelf, value);
				shopInflater.NodeChanged("NovelsShelf");
			}
		}
		
		public SeriesShelf Series
		{
			get { return series; }
			set
			{
				if (Equals(series, value))
					return;

				SetProperty(ref series, value);
				shopInflater.NodeChanged("Series");
			}
		}

	    public ShelfWidget VisionShelf
	    {
	        get { return visionShelf; }
	        set
	        {
	            if (Equals(visionShelf, value))
	                return;

	            SetProperty(ref visionShelf, value);
				shopInflater.NodeChanged("VisionShelf");
	        }
	    }

	    public string SerachText
	    {
	        get { return serachText; }
	        set
	        {
	            // Only a changed value is passed on to SearchViewModel.QueryString.
	            if (SetProperty(ref serachText, value))
	            {
	                SearchViewModel.QueryString = value;
	            }
	            // A null or empty value resets the page even if it was already empty. For example,
	            // clearing "abc" to "" sets QueryString to "", switches State to Shop, resets the
	            // search and hides the keyboard.
	            if (string.IsNullOrEmpty(value))
	            {
	                State = ShopPageState.Shop;
	                SearchViewModel.Reset();
	                uiFacadeService.ScreenManager.HideKeyboard();
	            }
	        }
	    }

	    public ILoader Loader
		{
		    get { return loader; }
		    set { SetProperty(ref loader, value); }
		}

		public bool IsRefreshing
		{
			get { return isRefreshing; }
			set { SetProperty(ref isRefreshing, value); }
		}

		public ICommand NavigateToBubbleSeriesCommand
		{
			get
			{
				// Created lazily once and reused on every later get.
				return navigateToBubbleSeriesCommand ?? (
					navigateToBubbleSeriesCommand = new AsyncCommand(OnExecutedNavigateToBubbleSeries)
					);
			}
		}
		
		public ICommand RefreshCommand
		{
			get
			{
				// CanExecuteRefresh is the execute predicate, and it only throttles on Android.
				return refreshCommand ?? (
					refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh)
					);
			}
		}
		
		#endregion
		
		#region Private Methods

	    private void UpdateInflater(ShopPageState pageState)
	    {
	        // Phone swaps the whole collection. Tablet keeps one inflater and asks it to re-query
	        // both custom collections, which read State.
	        if (Const.General.IsPhone)
	            AllItemsCollection = pageState == ShopPageState.Shop ? shopInflater : searchInflater;
	        else
	        {
	            AllItemsCollection.NodeChanged(nameof(GetShopCollection));
	            AllItemsCollection.NodeChanged(nameof(GetSearchCollection));
	        }
        }

	    private ViewModelInflater CreateTabletInflater()
	    {
	        var inflater = new ViewModelInflater.TabletViewModelInflater();
	        inflater.AddItem("fakeRow", () => fakeRow);
	        // Taking already builded inflater
	        inflater.AddItem("SearchViewModel", () => SearchViewModel);
            // Custom collections:
	        inflater.AddCollection(nameof(GetShopCollection), GetShopCollection);
	        inflater.AddCollection(nameof(GetSearchCollection), GetSearchCollection);
            
	        inflater.SetMirrorNodes("fakeRow");
	        inflater.SetLeftNodes("SearchViewModel");
	        inflater.Build();

            return inflater;
        }

	    private IList GetShopCollection()
	    {
	        // For Phone Shop page displays the same content.
            if (Const.General.IsPhone)
                return shopInflater;
            
            // On tablet in Search mode the shop rows become an empty list, so only the search rows
            // show.
            return State == ShopPageState.Search ? new List<object>() : shopInflater;
	    }

	    private IList GetSearchCollection()
        {
            // For Phone Search page displays the same content.
            if (Const.General.IsPhone)
                return searchInflater;

            // Mirrors GetShopCollection: in Shop mode the tablet search rows are empty.
            return State == ShopPageState.Shop ? new List<object>() : searchInflater;
        }
        
	    private async Task ReloadShopAsync()
		{
			// Stamped at the start, so the throttle counts from when a reload began, not from when
			// it ended.
			lastRefreshTime = DateTime.Now;

			layoutLoader.State = LoaderState.Loading;
		    layoutLoader.RaiseStateChanged();
		    // Exposing the loader in the Loading state shows progress until it is cleared on
		    // success or switched to NetworkError.
		    Loader = layoutLoader;

		    await privateContentService.InvalidateLibrary();

		    // The widget is created on the first reload and reused after that. If the factory
		    // returns something that is not a ShelfWidget, `as` gives null and the shelf is
		    // hidden.
		    novelsWidget = novelsWidget ?? layoutFactory.GetNovelsShelf() as ShelfWidget;
			if (novelsWidget != null)
			{
				await novelsWidget.ReloadData();
			    // A shelf with zero items is exposed as null, so the view gets no row for it.
			    NovelsShelf = novelsWidget?.Wigets.Count > 0 ? novelsWidget : null;
			}
			else
			{
				NovelsShelf = null;
			}

			// Reload series:
			var seriesList = await contentService.GetAllSeriesAsync();
			// Only series that are bubble and not fake get widgets, and each one is loaded in turn
			// before the shelf is built.
			var serWidgets = seriesList.Where(s => s.IsBubble && !s.IsFake)
			                           .Select(s => layoutFactory.GetWiget(s)).ToList();
			foreach (var widget in serWidgets)
				await widget.LoadData();

			Series = new SeriesShelf(serWidgets, NavigateToBubbleSeriesCommand);

            visionWidget = visionWidget ?? layoutFactory.GetVisionShelf(false) as ShelfWidget;
            if (visionWidget != null)
            {
                await visionWidget.ReloadData();
                VisionShelf = visionWidget?.Wigets.Count > 0 ? visionWidget : null;
            }
            else
            {
                VisionShelf = null;
            }

            // A failed sync sets needReload, so the next OnDidShow retries.
            ServerTimeout = !contentService.Syncronized;
            needReload = ServerTimeout;

		    if (needReload)
		    {
		        // On failure the loader stays visible in the error state, and its retry callback
		        // reloads again.
		        layoutLoader.State = LoaderState.NetworkError;
		        layoutLoader.RaiseStateChanged();
		    }
		    else
		    {
		        // On success the loader is removed so the shelves show.
		        Loader = null;
		    }
		    CachedDataInited = true;
		}

		private Task OnExecutedNavigateToBubbleSeries()
		{
			return uiFacadeService.MainPageNavigator.PushScreenAsync<AllSeriesViewModel>(
				vm => vm.SetCollection(Series)
			);
		}

		private void OnEpisodeStateChanged(object sender, List<SeriesEpisode> episodes)
		{
			// The changed episode list itself is ignored, and every widget in the current series
			// shelf is reloaded.
			if (Series == null)
				return;

			foreach (var widget in Series)
				widget.ReloadData();
		}
		
		private async void OnLoginStaeChanged(object sender, bool loggedIn)
		{
			// If a reload is already running, ReloadDataAysnc returns at once, and that running
			// reload's ending sets needReload from the sync result.
			needReload = true;
			await ReloadDataAysnc();
		}
		
		private async Task OnExecutedRefresh()
		{
			// Runs only when nothing is busy and more than 10 seconds have passed. For example, a
			// pull 5 seconds after a reload started takes the else branch.
			if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
			{
			    if (state == ShopPageState.Shop)
			    {
			        privateContentService.SetNeedReload(false);
			        layoutFactory.SetNeedReload(false);
			        await ReloadDataAysnc();
			    }
			    else
			    {
			        // In search mode a refresh repeats the current search instead of reloading
			        // shelves.
			        await SearchViewModel.OnExecutedSearch();
			    }
			}
			else
			{
				// When throttled or busy, it waits 1 second and then just clears the refresh
				// indicator.
				await Task.Delay(1000);
			}

			// Cleared on every path, so the pull-to-refresh indicator always stops.
			IsRefreshing = false;
		}
		
		private bool CanExecuteRefresh()
		{
			// On Android the command is disabled while busy or within 10 seconds of the last
			// reload. On other platforms it is always enabled, and OnExecutedRefresh applies the
			// same check.
			return Device.OS != TargetPlatform.Android || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10));
		}

		#endregion
	}
}
