/*
 * Builds widget view models for shop and library pages, resolving each widget from the Autofac
 * container and initializing it with data or with a data provider. Fixed shelves wrap a content or
 * private-content query in an AsyncMultiDataProvider that turns each Single into a
 * RecomendedSingle. Configured shelves come from the layout config repository and are cached in a
 * dictionary keyed by shelf id, which ReloadShelves clears and rebuilds. GetShelves reloads on
 * every call, while GetShelf reloads only on a cache miss. A login state change forces both
 * content and layout config to reload.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Widgets;
using Single = EvdaLor.DataModel.Single;

#endregion

namespace EvdaLor.Services
{
	internal class LayoutFactory : ILayoutFactory
	{
		/// <summary>
		/// Configured shelves by shelf id, filled only by ReloadShelves; only shelves with at least
		/// one single are stored.
		/// </summary>
		private readonly Dictionary<int, ShelfWidget> shelves;
		private readonly IComponentContext context;
		private readonly ILayoutConfigRepository configRepository;
		private readonly IContentService contentService;

		private readonly IPrivateContentService privateContentService;
		private readonly IUserService userService;
		/// <summary>
		/// Starting at MinValue lets the first unforced SetNeedReload pass the 10-second check.
		/// </summary>
		private DateTime lastReloadTime = DateTime.MinValue;

		public LayoutFactory(IComponentContext context,
			ILayoutConfigRepository configRepository,
			IContentService contentService,
			IPrivateContentService privateContentService,
			IUserService userService)
		{
			this.context = context;
			this.configRepository = configRepository;
			this.contentService = contentService;
			this.privateContentService = privateContentService;
			this.userService = userService;

			// Any login state change forces a reload of content and layout config, bypassing the
			// 10-second throttle.
			userService.LoginStateChanged += (sender, args) => SetNeedReload(true);
			shelves = new Dictionary<int, ShelfWidget>();
		}

		public bool IsShopLayoutLoaded
		{
			get { return configRepository.Syncronized; }
		}

		/// <summary>
		/// The content service is always told to reload, with force passed through. The layout
		/// config reload is throttled: unless forced, it runs only when more than 10 seconds have
		/// passed since the last one, so of calls made 3 s apart only the first triggers it.
		/// </summary>
		public void SetNeedReload(bool force = false)
		{
			contentService.SetNeedReload(force);
			if (force || (DateTime.Now - lastReloadTime) > TimeSpan.FromSeconds(10))
			{
				configRepository.SetNeedReload();
				lastReloadTime = DateTime.Now;
			}
		}

		/// <summary>
		/// ShelfType and LocalizedSeriesId are assigned before Initialize runs.
		/// </summary>
		public IWidget GetWiget(Single data, int seriesId, ShelfType shelfType = ShelfType.None)
		{
			var widget = context.Resolve<SingleWidget>();
			widget.ShelfType = shelfType;
			widget.LocalizedSeriesId = seriesId;
			widget.Initialize(data);
			return widget;
		}

		/// <summary>
		/// Each single is shown under its own default series, with no shelf type.
		/// </summary>
		public List<IWidget> GetWidgets(List<Single> data)
		{
			return data.Select(single => GetWiget(single, single.DefaultSeriesId)).ToList();
		}

		public IWidget GetWiget(Series data)
		{
			var widget = context.Resolve<SeriesWidget>();
			widget.Initialize(data);
			return widget;
		}

		/// <summary>
		/// Returns null when the content service finds no series for the id.
		/// </summary>
		public IWidget GetSeriesWiget(int seriesId)
		{
			var series = contentService.GetSeries(seriesId, false);

			if (series == null)
			{
				return null;
			}

			return GetWiget(series);
		}

		public IWidget GetResentlyShelf()
		{
			// The bool the provider passes in is forwarded unchanged to the private-content query.
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				c => privateContentService.GetRecentlyPurcasedSinglesAsync(c),
				s => new RecomendedSingle(s, s.DefaultSeriesId));

			var widget = GetShelfWiget(provider, AppResources.LibraryRecently);
			widget.ShelfType = ShelfType.ReadingNow;
			return widget;
		}

		public IWidget GetFreeShelf()
		{
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				c => contentService.GetFreeAsync(c, 36),
				s => new RecomendedSingle(s, s.DefaultSeriesId));

			var widget = GetShelfWiget(provider, AppResources.LibraryFree);
			widget.ShelfType = ShelfType.Free;
			return widget;
		}

		public IWidget GetReadingNowShelf()
		{
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				c => privateContentService.GetReadingNowSinglesAsync(c),
				s => new RecomendedSingle(s, s.DefaultSeriesId));

			var widget = GetShelfWiget(provider, AppResources.StartReadingNow);
			widget.ShelfType = ShelfType.ReadingNow;
			return widget;
		}

		public IWidget GetFoliantsShelf(int seriesId)
		{
			// Volumes are ordered newest release first and tied to the requested series id rather
			// than to each single's default series; the provider's bool is not used.
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				async c =>
				{
					var list = await contentService.GetFoliantsAsync(seriesId);
					return list.OrderByDescending(s => s.ReleaseDate);
				},
				s => new RecomendedSingle(s, seriesId));

			var widget = GetShelfWiget(provider, AppResources.SeriesPageVolumeShelfTitle);
			widget.ShelfType = ShelfType.None;
			return widget;
		}

		public IWidget GetNovelsShelf()
		{
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				c => contentService.GetNovelsAsync(c, 36),
				s => new RecomendedSingle(s, s.DefaultSeriesId));

			var widget = GetShelfWiget(provider, AppResources.ShopNovels);
			widget.ShelfType = ShelfType.New;
			return widget;
		}

		public IWidget GetVisionShelf(bool isOnlyPurchased)
		{
			// The source is chosen once, here: purchased-only reads private content, otherwise the
			// bubble vision list is used. The explicit Func type gives the conditional operator a
			// common delegate type for both lambdas.
			var provider = new AsyncMultiDataProvider<Single, RecomendedSingle>(
				isOnlyPurchased
					? new Func<bool, Task<IEnumerable<Single>>>(c => privateContentService.GetVisionSinglesAsync(c))
					: c => contentService.GetBubbleVisionSingles(c, 36),
				s => new RecomendedSingle(s, s.DefaultSeriesId));

			var widget = GetShelfWiget(provider, AppResources.ShopVision);
			widget.ShelfType = ShelfType.Vision;
			return widget;
		}

		public IWidget GetFeatured()
		{
			// The config fetch runs via Task.Run, and a promotion is kept only while now lies
			// strictly between its start and end dates, checked when the provider loads.
			var provider = new AsyncDataProvider<List<Promotion>>(
				async c =>
					(await Task.Run(() => configRepository.GetFeatured(c))).Where(
						p => p.StartDate < DateTime.Now && p.EndDate > DateTime.Now).ToList());
			var widget = context.Resolve<FeaturedWidget>();
			widget.Initialize(provider);
			return widget;
		}

		/// <summary>
		/// On a miss the whole cache is rebuilt once and looked up again; the result is null if the
		/// id is still not configured or its shelf had no singles.
		/// </summary>
		public async Task<IWidget> GetShelf(int id)
		{
			ShelfWidget res;
			if (!shelves.TryGetValue(id, out res))
			{
				await ReloadShelves();
				shelves.TryGetValue(id, out res);
			}

			return res;
		}

		/// <summary>
		/// Only the Recomendations page gets shelves: those not of type New whose inclusive date
		/// window contains now. Every other page gets an empty list.
		/// </summary>
		public async Task<List<IWidget>> GetShelves(WigetsPage page)
		{
			await ReloadShelves();

			if (page == WigetsPage.Recomendations)
			{
				return
					shelves.Values.Where(
						shelf =>
							shelf.ShelfType != ShelfType.New && shelf.StartDate <= DateTime.Now && shelf.EndDate >= DateTime.Now)
						.Cast<IWidget>()
						.ToList();
			}

			return new List<IWidget>();
		}

		public async Task<GameWidget> GetGameWidget()
		{
			// Short-circuit || means settings are read only after authentication succeeds.
			if (!await userService.CheckAuthAsync() || userService.GetMySettings().HideGameWidget)
			{
				return null;
			}

			var widget = context.Resolve<GameWidget>();
			return widget;
		}

		private ShelfWidget GetShelfWiget(IWidgetDataProvider<IEnumerable<RecomendedSingle>> provider, string name)
		{
			var widget = context.Resolve<ShelfWidget>();
			// The title is set on both the widget and its inner Wigets collection before
			// Initialize.
			widget.Wigets.Title = name;
			widget.Title = name;
			widget.Initialize(provider);
			return widget;
		}

		private async Task ReloadShelves()
		{
			// Clearing first means shelves dropped from the config disappear from the cache.
			shelves.Clear();

			var shelfInfos = await Task.Run(() => configRepository.GetShelves());

			foreach (var shelfInfo in shelfInfos)
			{
				// Shelves without singles are skipped, so GetShelf returns null for their ids.
				if (shelfInfo.Singles.Count != 0)
				{
					var res = context.Resolve<ShelfWidget>();
					res.StartDate = shelfInfo.StartDate;
					res.EndDate = shelfInfo.EndDate;
					res.ShelfType = shelfInfo.Type;
					res.Initialize(shelfInfo.Singles);
					res.Wigets.Title = shelfInfo.Title;
					res.Title = shelfInfo.Title;
					// Indexer assignment lets a later entry with a duplicate id replace an earlier
					// one instead of throwing.
					shelves[shelfInfo.Id] = res;
				}
			}
		}
	}
}
