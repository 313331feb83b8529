/*
 * Runs the shop screen: ReloadDataAysnc fetches the featured widget, the novels shelf, the bubble
 * series, the vision shelf and the recommendation shelves, loading each in turn and publishing
 * them through properties. Each property setter calls NodeChanged on AllItemsCollection, which
 * ConfigureInflater builds on the first OnWillShow, so the inflater has to exist before any of
 * these values change. The shared layoutLoader shows loading or network-error state, and
 * needReload makes the next OnDidShow or a login change reload the data. Refreshes are throttled
 * to one every 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Const;
using Autofac;
namespace EvdaLor.ViewModels.Main
{
	internal class ShopViewModel : ViewModelBase, IRefreshebleViewModel, IListPageViewModel
	{
		private ViewModelInflater allItemsCollection;
		/// <summary>
		/// Each widget field keeps the instance made by the layout factory across reloads, while
		/// its matching property holds the value published to the UI, or null when that widget is
		/// empty.
		/// </summary>
		private FeaturedWidget featuredWidget;
		private FeaturedWidget featured;
		private ShelfWidget novelsWidget;
		private ShelfWidget novelsShelf;
		private SeriesShelf series;
		private ShelfWidget visionsWiget;
		private ShelfWidget visionShelf;
		private ObservableCollection<IWidget> wigetsRecomendation;
		private ILoader loader;
		private DateTime lastRefreshTime = DateTime.MinValue;
		private bool isRefreshing;
		private readonly ILayoutFactory layoutFactory;
		private readonly IPrivateContentService privateContentService;

		private ICommand navigateToBubbleSeriesCommand;
		private ICommand refreshCommand;
		private readonly IUIFacadeService uiFacadeService;
		private readonly IContentService contentService;
		private bool needReload;
		private readonly ILoader layoutLoader;

		/// <summary>
		/// A single shared object used as the tablet layout's "fakeRow" node.
		/// </summary>
		private readonly object fakeRow = new object();

		public ShopViewModel(IContentService contentService, ILayoutFactory layoutFactory,
			IPrivateContentService privateContentService, IUIFacadeService uiFacadeService, IUserService userService)
		{
			this.layoutFactory = layoutFactory;
			this.privateContentService = privateContentService;
			this.uiFacadeService = uiFacadeService;
			this.contentService = contentService;
			privateContentService.EpisodeStateChanged += OnEpisodeStateChanged;
			userService.LoginStateChanged += OnLoginStaeChanged;

			// Starts in Loading state and is given ReloadDataAysnc as its reload callback.
			layoutLoader = new DefaultLoader();
			layoutLoader.State = LoaderState.Loading;
			layoutLoader.Initialize(null, null, ReloadDataAysnc);


			CachedDataInited = false;
		}

		public override async Task ReloadDataAysnc()
		{
			// A reload is ignored while another is running, so overlapping triggers such as login
			// changes and refreshes start only one.
			if (IsBusy)
			{
				return;
			}
			IsBusy = true;
			try
			{
				// Recorded at the start, and used by the 10-second throttle in OnExecutedRefresh
				// and CanExecuteRefresh.
				lastRefreshTime = DateTime.Now;
				layoutLoader.State = LoaderState.Loading;
				layoutLoader.RaiseStateChanged();
				Loader = layoutLoader;
				await privateContentService.InvalidateLibrary();
			
			 
				// Created only on the first reload and reused afterwards; if the factory returns
				// something other than a FeaturedWidget, the cast gives null and nothing is shown.
				featuredWidget = featuredWidget ?? layoutFactory.GetFeatured() as FeaturedWidget;
				if (featuredWidget != null)
				{
					await featuredWidget.ReloadData(false);
					// Published only when it has data, so an empty featured block is left out of
					// the list.
					Featured = featuredWidget.Data.Count > 0 ? featuredWidget : null;
				}
				else
				{
					Featured = null;
				}

				novelsWidget = novelsWidget ?? layoutFactory.GetNovelsShelf() as ShelfWidget;
				if (novelsWidget != null)
				{
					await novelsWidget.ReloadData(false);
					NovelsShelf = novelsWidget.Wigets.Count > 0 ? novelsWidget : null;
				}
				else
				{
					NovelsShelf = null;
				}

			
				var series = await contentService.GetAllSeriesAsync();
				// Keeps only series that are bubbles and not fake, and makes one widget for each.
				var ser =
					series.Where(s => s.IsBubble && !s.IsFake)
						.Select(s => layoutFactory.GetWiget(s))
						.ToList();
				foreach (IWidget widget in ser)
				{
					await widget.LoadData(false);
				}
				Series = new SeriesShelf(ser, NavigateToBubbleSeriesCommand);


				visionsWiget = visionsWiget ?? layoutFactory.GetVisionShelf(false) as ShelfWidget;
				if (visionsWiget != null)
				{
					await visionsWiget.ReloadData(false);
					VisionShelf = visionsWiget?.Wigets.Count > 0 ? visionsWiget : null;
				}
				else
				{
					VisionShelf = null;
				}

				var rec = new List<IWidget>();
				rec.AddRange(await layoutFactory.GetShelves(WigetsPage.Recomendations));
				foreach (IWidget widget in rec)
				{
					await widget.LoadData(false);
				}

				WigetsRecomendation = new ObservableCollection<IWidget>(rec);

				// When the layout factory reports the shop layout as not loaded, the reload counts
				// as a timeout: the loader switches to NetworkError and stays shown, and
				// needReload makes the next OnDidShow try again.
				needReload = !layoutFactory.IsShopLayoutLoaded;
				ServerTimeout = needReload;

				if (ServerTimeout)
				{
					layoutLoader.State = LoaderState.NetworkError;
					layoutLoader.RaiseStateChanged();
				}
				else
				{
					Loader = null;
				}

				CachedDataInited = true;
			}
			finally
			{
				// IsBusy is cleared even if a step above throws, so later reloads still run.
				IsBusy = false;
			}
		}

		public override void OnWillShow(bool isFirstTime)
		{
			base.OnWillShow(isFirstTime);
			// Building the inflater only on the first show keeps its nodes and their registered
			// order stable across later shows.
			if (isFirstTime)
			{
				ConfigureInflater();
			}
		}

		public override async void OnDidShow()
		{
			base.OnDidShow();
			if (needReload)
			{
				await ReloadDataAysnc();
			}
		}


		public ViewModelInflater AllItemsCollection
		{
			get
			{
				return allItemsCollection;
			}
			set
			{
				SetProperty(ref allItemsCollection, value);
			}
		}

		public FeaturedWidget Featured
		{
			get
			{
				return featured;
			}
			set
			{
				// The reference check skips SetProperty and NodeChanged when the same instance is
				// assigned again; the other shelf setters use the same check.
				if (featured == value)
				{
					return;
				}
				SetProperty(ref featured, value);
				AllItemsCollection.NodeChanged("Featured");
			}
		}

		public ShelfWidget NovelsShelf
		{
			get
			{
				return novelsShelf;
			}
			set
			{
				if (novelsShelf == value)
				{
					return;
				}
				SetProperty(ref novelsShelf, value);
				AllItemsCollection.NodeChanged("NovelsShelf");
			}
		}

		public SeriesShelf Series
		{
			get
			{
				return series;
			}
			set
			{
				if (series == value)
				{
					return;
				}
				SetProperty(ref series, value);
				AllItemsCollection.NodeChanged("Series");
			}
		}

		public ShelfWidget VisionShelf
		{
			get
			{
				return visionShelf;
			}
			set
			{
				if (visionShelf == value)
				{
					return;
				}
				SetProperty(ref visionShelf, value);
				AllItemsCollection.NodeChanged("VisionShelf");
			}
		}

		public ObservableCollection<IWidget> WigetsRecomendation
		{
			get
			{
				return wigetsRecomendation;
			}
			set
			{
				if (wigetsRecomendation == value)
				{
					return;
				}
				SetProperty(ref wigetsRecomendation, value);
				AllItemsCollection.NodeChanged("WigetsRecomendation");
			}
		}

		public ILoader Loader
		{
			get { return loader; }
			set
			{
				SetProperty(ref loader, value);
			}
		}


		public bool IsRefreshing
		{
			get { return isRefreshing; }
			set
			{
				SetProperty(ref isRefreshing, value);
			}
		}


		public ICommand NavigateToBubbleSeriesCommand => navigateToBubbleSeriesCommand ?? (navigateToBubbleSeriesCommand = new AsyncCommand(OnExecutedNavigateToBubbleSeries));


		public ICommand RefreshCommand => refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));
		
		

		private void ConfigureInflater()
		{
			// Phones use a plain inflater; tablets add the fakeRow node, pass Featured and Series
			// to SetLeftNodes and fakeRow to SetMirrorNodes, and then register the shared nodes
			// below.
			if (Const.General.IsPhone)
			{
				AllItemsCollection = new ViewModelInflater();
			}
			else
			{
				var inflator = new ViewModelInflater.TabletViewModelInflater();
				inflator.AddItem("fakeRow", () => fakeRow, null);
				inflator.SetLeftNodes(new[] { "Featured", "Series" });
				inflator.SetMirrorNodes(new[] { "fakeRow" });
				AllItemsCollection = inflator;
			}
			AllItemsCollection.AddItem("Featured", () => Featured, null);
			AllItemsCollection.AddItem("NovelsShelf", () => NovelsShelf, null);
			AllItemsCollection.AddItem("Series", () => Series, null);
			AllItemsCollection.AddItem("VisionShelf", () => VisionShelf, null);
			AllItemsCollection.AddCollection("WigetsRecomendation", () => WigetsRecomendation);

			AllItemsCollection.Build();

		}

		private Task OnExecutedNavigateToBubbleSeries()
		{
			// Opens the all-series screen with the current Series shelf handed over through
			// SetCollection.
			return
				uiFacadeService.MainPageNavigator.PushScreenAsync<AllSeriesViewModel>(
					vm => { vm.SetCollection(Series); });
		}

		private void OnEpisodeStateChanged(object sender, List<SeriesEpisode> episodes)
		{
			if (Series == null)
			{
				return;
			}
			// Each series widget is reloaded without waiting for the result, whichever episodes
			// changed.
			foreach (IWidget widget in Series)
			{
				widget.ReloadData(false);
			}
		}

		private async void OnLoginStaeChanged(object sender, bool loggedIn)
		{
			needReload = true;
			// Before the inflater exists the screen has not been shown yet, so the flag is only
			// set and the reload waits for OnDidShow.
			if (AllItemsCollection == null)
			{
				return;
			}
			await ReloadDataAysnc();
		}

		private async Task OnExecutedRefresh()
		{
			// For example, if the last refresh was 4 seconds ago, the refresh only waits 1 second
			// and then clears IsRefreshing; after more than 10 seconds it clears both reload flags
			// and reloads.
			if (IsBusy || DateTime.Now - lastRefreshTime <= TimeSpan.FromSeconds(10))
			{
				await Task.Delay(1000);
			}
			else
			{
				privateContentService.SetNeedReload(false);
				layoutFactory.SetNeedReload(false);
				await ReloadDataAysnc();
			}
			IsRefreshing = false;
		}

		private bool CanExecuteRefresh()
		{
			// On platforms other than Android the command is always enabled and the throttle is
			// left to OnExecutedRefresh; on Android it is enabled only when no reload is running
			// and more than 10 seconds have passed.
			return Xamarin.Forms.Device.OS != Xamarin.Forms.TargetPlatform.Android || (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10));
		}
	}
}
