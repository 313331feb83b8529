/*
 * Loads every series and keeps those that are bubbles and not fake, then builds a widget for each
 * through the layout factory. Each widget loads its data and gets its subscription state from the
 * subscription service. The widgets then feed both the grouped landscape list and, on non-phone
 * devices, a flat portrait list. A needReload flag is set by login and subscription events and by
 * a failed load, and is checked on each show. Pull-to-refresh runs at most once per 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;
using EvdaLor.ViewModels.Widgets;


namespace EvdaLor.ViewModels.Main
{
	class iOSShopViewModel : ViewModelBase, IRefreshebleViewModel, IListPageViewModel, IListOrientedPageViewModel
	{
		private readonly ILayoutFactory layoutFactory;
		private readonly ISubscriptionService subscriptionService;
		private readonly IContentService contentService;

		ViewModelInflater allItemsCollection;
		List<IWidget> allSeriesWidgets;
		bool needReload = false;
		bool isRefreshing;
		DateTime lastRefreshTime = DateTime.MinValue;

		readonly SeriesGroupper groupper = new SeriesGroupper(AppResources.SeriesBubble);
		readonly object fakeRow = new object();
		readonly object bottomFakeRow = new BottomBorderFakeRow();


		public iOSShopViewModel(IContentService contentService,
			ILayoutFactory layoutFactory,
			IUserService userService,
			ISubscriptionService subscriptionService)
		{
			this.layoutFactory = layoutFactory;
			this.subscriptionService = subscriptionService;
			this.contentService = contentService;

			userService.LoginStateChanged += OnLoginStaeChanged;
			subscriptionService.SubscriptionStateChanged += OnSubscriptionStateChanged;

			CachedDataInited = false;
		}

		public async override Task ReloadDataAysnc()
		{
			// A call made while a load is running returns at once and loads nothing.
			if (IsBusy)
				return;

			IsBusy = true;
			try
			{
				// Cleared before the awaits, so a subscription event or failure during the load
				// sets it again and the next show reloads.
				needReload = false;
				lastRefreshTime = DateTime.Now;

				var allSeries = await contentService.GetAllSeriesAsync();
				var bubbles = allSeries.Where(s => s.IsBubble && !s.IsFake).ToList();

				var widgets = bubbles.Select(s => layoutFactory.GetWiget(s)).ToList();

				var allSubscriptions = await subscriptionService.GetSubscriptoins(bubbles);
				var subscriptions = allSubscriptions.ToList();
				foreach (var widget in widgets)
				{
					// Any widget that is not a SeriesWidget throws here, and the catch below sets
					// needReload.
					var seriesWidget = (SeriesWidget)widget;
					await seriesWidget.LoadData(false);
					// Subscriptions match by SeriesId. The first active one becomes
					// ActiveSubscription, or null if none is active, and CanSubscribe is true if
					// any of them allows it.
					var seriesSubscriptions = subscriptions.Where(s => s.SeriesId == seriesWidget.Data.Id).ToList();

					seriesWidget.ActiveSubscription = seriesSubscriptions.FirstOrDefault(s => s.IsActive);
					seriesWidget.CanSubscribe = seriesSubscriptions.Any(s => s.CanSubscribe);
				}

				// The groupper feeds the landscape list, and the setter below refreshes the
				// portrait list's widget node.
				groupper.SetCollection(widgets);
				AllSeriesWidgets = widgets;

				CachedDataInited = true;
			}
			catch (Exception)
			{
				// A failed load is retried on the next show.
				needReload = true;
			}
			finally
			{
				IsBusy = false;
			}
		}

		public override void OnWillShow(bool isFirstTime)
		{
			base.OnWillShow(isFirstTime);

			// Both inflaters are built once, so PortraitCollection stays null on phones and until
			// the first show.
			if (isFirstTime)
				ConfigureInflater();
		}

		public async override void OnDidShow()
		{
			base.OnDidShow();

			if (needReload)
				await ReloadDataAysnc();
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


		ICommand refreshCommand;
		public ICommand RefreshCommand
		{
			get
			{
				return refreshCommand ?? (refreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh));
			}
		}

		public List<IWidget> AllSeriesWidgets
		{
			get { return allSeriesWidgets; }
			set
			{
				if (SetProperty(ref allSeriesWidgets, value))
				{
					// Runs only when the list actually changed. The null check covers phones and
					// the time before the first show.
					PortraitCollection?.NodeChanged("AllSeriesWidgets");
				}
			}
		}

		/// <summary>
		/// Rows appear in the order they are added. On non-phone devices, landscape is fakeRow,
		/// groupper, bottomFakeRow, and portrait is fakeRow, title, widgets, bottomFakeRow. Phones
		/// get only the groupper. Build comes after all adds.
		/// </summary>
		void ConfigureInflater()
		{
			AllItemsCollection = new ViewModelInflater();
			if (!General.IsPhone)
			{
				AllItemsCollection.AddItem("fakeRow", () => fakeRow);

				PortraitCollection = new ViewModelInflater();

				PortraitCollection.AddItem("fakeRow", () => fakeRow);
				PortraitCollection.AddItem("SeriesBubble", () => AppResources.SeriesBubble);

				PortraitCollection.AddCollection("AllSeriesWidgets", () => AllSeriesWidgets);
				PortraitCollection.AddItem("bottomFakeRow", () => bottomFakeRow);

				PortraitCollection.Build();
			}


			AllItemsCollection.AddCollection ("groupper", () => groupper);
			if (!General.IsPhone)
			{
				AllItemsCollection.AddItem("bottomFakeRow", () => bottomFakeRow);
			}
			AllItemsCollection.Build();
		}



		async void OnLoginStaeChanged(object sender, bool loggedIn)
		{
			// A login change reloads at once, while a subscription change only waits for the next
			// OnDidShow.
			needReload = true;
			await ReloadDataAysnc();
		}

		void OnSubscriptionStateChanged(object sender, EventArgs eventArgs)
		{
			needReload = true;
		}

		async Task OnExecutedRefresh()
		{
			// lastRefreshTime is set when a reload starts. A refresh 4 s later just waits 1 s, but
			// one 11 s later reloads.
			if (!IsBusy && (DateTime.Now - lastRefreshTime) > TimeSpan.FromSeconds(10))
			{
				layoutFactory.SetNeedReload(false);
				needReload = true;
				await ReloadDataAysnc();
			}
			else
			{
				await Task.Delay(1000);
			}

			// Cleared in both branches, so IsRefreshing never stays set.
			IsRefreshing = false;
		}

		bool CanExecuteRefresh()
		{
			// On Android the command is disabled while busy or within 10 s. Other platforms can
			// always run it and are throttled inside OnExecutedRefresh.
			return Device.OS != TargetPlatform.Android || (!IsBusy && (DateTime.Now - lastRefreshTime) > TimeSpan.FromSeconds(10));
		}

		public ViewModelInflater PortraitCollection { get; set; }

		public ViewModelInflater LandscapeCollection
		{
			// Landscape reuses the same inflater as AllItemsCollection.
			get { return AllItemsCollection; }
		}



	}
}
