/*
 * Builds the paged start-screen feed. A PagingCollectionUpdater fills the observable Collection by
 * calling GetData with an offset and a count. GetData routes each call either to a cache-only news
 * path or to a synced path that merges news with friend actions. Reload first decides whether the
 * account-linking card is shown, then sets the cache flag around the updater's reload. Both paths
 * rebuild the feed from offset 0 on every call, cut out the requested page, and wire item commands
 * to the StartViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.ViewModels.Main
{
	internal class NewsProvider
	{
		private const int NewsCount = 15;

		private readonly ISocialService socialService;
		private readonly IUserService userService;
		private readonly IUIFacadeService uiFacadeService;
		private readonly IBelmeMexSdk belmeMexSdk;
		private readonly StartViewModel startViewModel;

		private readonly PagingCollectionUpdater<IDateable, NewsLoader> updater;

		/// <summary>
		/// True only while updater.Reload runs synchronously inside Reload, so only GetData calls
		/// made in that window read the cache; any later page load goes to the server.
		/// </summary>
		private bool isCacheMode;

		public NewsProvider(ISocialService socialService, IUserService userService, IUIFacadeService uiFacadeService, IBelmeMexSdk belmeMexSdk, StartViewModel startViewModel)
		{
			this.socialService = socialService;
			this.userService = userService;
			this.uiFacadeService = uiFacadeService;
			this.belmeMexSdk = belmeMexSdk;
			this.startViewModel = startViewModel;
			Collection = new ObservableCollection<IDateable>();
			// The updater gets a fresh NewsLoader, and GetData supplies every page it asks for.
			updater = new PagingCollectionUpdater<IDateable, NewsLoader>(NewsCount, NewsCount,
				new NewsLoader(), GetData);
			updater.AttachCollection(Collection);
		}

		public ObservableCollection<IDateable> Collection { get; private set; }

		public ProfileAttacher ProfileAttacher { get; private set; }

		public Task<bool> Reload(bool onlyCache)
		{
			// The card is kept across reloads while the account is unlinked and dropped once the
			// BelmeMex flag is set.
			if (!userService.GetMyData().AuthType.HasFlag(AuthType.BelmeMex))
				ProfileAttacher = ProfileAttacher ?? new ProfileAttacher(uiFacadeService, userService, belmeMexSdk);
			else
				ProfileAttacher = null;

			isCacheMode = onlyCache;
			var result = updater.Reload();
			isCacheMode = false;
			return result;
		}

		private Task<Response<List<IDateable>>> GetData(int offset, int count)
		{
			return isCacheMode ? GetCahced(offset, count) : GetSynced(offset, count);
		}

		private async Task<Response<List<IDateable>>> GetSynced(int offset, int count)
		{
			var result = new List<IDateable>();
			// The news request always starts at 0, so each page refetches all earlier items; for
			// example, offset 15 with count 15 asks for 30.
			var newsCount = count + offset;
			var newsResponse = await socialService.GetNewsAsync(0, newsCount);
			var isLicit = newsResponse.ServerEnabled;
			result.AddRange(newsResponse.Data ?? new List<News>());

			var friendActions = await socialService.GetFriendsActionsAsync(newsCount);

			if (friendActions.IsSuccess)
			{
				// Widgets are loaded one after another, each awaited before the next, before the
				// IsValid filter below runs.
				var notFoundActions = friendActions.Data.Where(a => a.AffectedWidget != null);
				foreach (var a in notFoundActions)
				{
					await a.AffectedWidget.LoadData();
				}

				result.AddRange(friendActions.Data.Where(a => a.IsValid));
			}
			// The friend-action server flag counts even when that call failed, so the page is
			// reported as from cache unless both calls report the server enabled.
			isLicit &= friendActions.ServerEnabled;

			// Merged news and actions are ordered newest first and capped at offset plus count.
			var newDates = result.OrderByDescending(d => d.Date).Take(newsCount).ToList();
			result = newDates;
			if (ProfileAttacher != null)
				result.Insert(Math.Min(1, result.Count), ProfileAttacher);
			result = result.Skip(offset).Take(count).ToList();
			foreach (var dataModel in result)
			{
				var friendAction = dataModel as FriendAction;
				if (friendAction != null)
				{
					friendAction.NavigateToContentCommand = startViewModel.NavigateToActionAffectedItemCommand;
					friendAction.NavigateToProflleCommand = startViewModel.NavigateToProfileCommand;
					friendAction.NavigateToCommentCommand = startViewModel.NavigateToPageCommentCommand;
					friendAction.ExpandCommand = startViewModel.ExpandActionCommand;
					// Only page-comment results whose widget is a SingleWidget with a purchased
					// single already read start expanded; a null anywhere on that chain leaves the
					// item collapsed.
					friendAction.IsExpanded = friendAction.ResultType == FriendActionResult.PageComment &&
					                          (friendAction.AffectedWidget as SingleWidget)?.Data?.PurchasedSingle?.ReadingState.IsRead == true;
				}

				var news = dataModel as News;
				if (news != null)
				{
					news.LikeCommand = startViewModel.LikeNewsCommand;
					news.ToDetailsCommand = startViewModel.NavigateToDetailsCommand;
				}
			}

			return isLicit ? Response.Success(result) : Response.FromCahce(result);
		}

		private async Task<Response<List<IDateable>>> GetCahced(int offset, int count)
		{
			var result = new List<IDateable>();
			var newsCount = count + offset;
			// The extra true argument asks for cached news. No friend actions are merged, and the
			// result is always reported as success.
			var newsResponse = await socialService.GetNewsAsync(0, newsCount, true);
			result.AddRange(newsResponse.Data ?? new List<News>());

			var newDates = result.OrderByDescending(d => d.Date).Take(newsCount).ToList();
			result = newDates;
			if (ProfileAttacher != null)
				result.Insert(Math.Min(1, result.Count), ProfileAttacher);
			result = result.Skip(offset).Take(count).ToList();

			foreach (var dataModel in result)
			{
				var news = dataModel as News;
				if (news != null)
				{
					news.LikeCommand = startViewModel.LikeNewsCommand;
					news.ToDetailsCommand = startViewModel.NavigateToDetailsCommand;
				}
			}

			return Response.Success(result);
		}

		/// <summary>
		/// Forwards load-more and reload requests to the delegates set in Initialize, and its Date
		/// is the earliest possible value.
		/// </summary>
		private class NewsLoader : ObservableObject, IDateable, ILoader
		{
			private bool isLoading;
			private Func<Task> load;
			private Func<Task> reload;

			public DateTime Date
			{
				get { return DateTime.MinValue; }
			}

			public NewsLoader()
			{
				State = LoaderState.Loading;
			}

			public LoaderState State { get; set; }

			public void Initialize(Func<Task> loadMoreData, Func<Task> reloadData, Func<Task> onError = null)
			{
				load = loadMoreData;
				reload = reloadData;
			}

			public async void LoadMore()
			{
				// A LoadMore or Reload that arrives while either one is still awaiting is dropped.
				if (isLoading)
					return;
				isLoading = true;
				await load();
				isLoading = false;
			}

			public async void Reload()
			{
				if (isLoading)
					return;
				isLoading = true;
				await reload();
				isLoading = false;
			}

			public void OnError()
			{
				// Errors are handled by trying LoadMore again, subject to the same busy guard.
				LoadMore();
			}

			public void RaiseStateChanged()
			{
				// The State setter raises no notification, so this method raises it on demand.
				OnPropertyChanged(nameof(State));
			}
		}
	}
}
