/*
 * Feeds one observable review list from two paging updaters, one per sort order, both querying the
 * social service for the same series and optional single. Switch detaches the current updater from
 * the list and attaches the updater for the new order. It raises a change for the effective order
 * before and after the swap, then the data-changed event. The effective order reports None while
 * the current updater's state says it holds no items. The nested loader, passed to each updater,
 * runs the load and reload delegates it receives and ignores calls while one is running.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.Mvvm;
using System.Threading.Tasks;

namespace EvdaLor.Services
{
	class ReviewProvider : ObservableObject
	{
		public const int ReviewCount = 10;

		private readonly Dictionary<SortType, PagingCollectionUpdater<Review, ReviewLoader>> colectionsDictionary;

		public SortType SortType { get; private set; }
		public ObservableCollection<Review> Reviews { get; }

		public ReviewProvider(ISocialService service, int seriesId, int? singleId, Action<Review> initReview)
		{
			Reviews = new ObservableCollection<Review>();
			var newCollectionUpdater = new PagingCollectionUpdater<Review, ReviewLoader>(ReviewCount, ReviewCount, new ReviewLoader(),
				(offset, count) =>service.GetReviewsAsync(seriesId, singleId, offset, count, SortType.NewReview), initReview);
			var popularCollectionUpdater = new PagingCollectionUpdater<Review, ReviewLoader>(ReviewCount, ReviewCount, new ReviewLoader(),
				(offset, count) => service.GetReviewsAsync(seriesId, singleId, offset, count, SortType.PopularReview), initReview);
			this.colectionsDictionary = new Dictionary<SortType, PagingCollectionUpdater<Review, ReviewLoader>>
			{
				{ SortType.NewReview, newCollectionUpdater },
				{ SortType.PopularReview, popularCollectionUpdater },
			};
			Switch(SortType.NewReview);
		}

		public event EventHandler OnDataChanged;

		public void Switch(SortType sortType)
		{
			// Requesting the current order does nothing, and no events fire.
			if (this.SortType == sortType)
			{
				return;
			}
			OnPropertyChanged(nameof(EfficientSortType));
			PagingCollectionUpdater<Review, ReviewLoader> updater;
			if (colectionsDictionary.TryGetValue(this.SortType, out updater))
			{
				updater.DetachCurrentCollection();
			}
			this.SortType = sortType;
			if (colectionsDictionary.TryGetValue(this.SortType, out updater))
			{
				updater.AttachCollection(Reviews);
			}
			OnPropertyChanged(nameof(EfficientSortType));
			OnDataChanged?.Invoke(this, EventArgs.Empty);
		}

		public SortType EfficientSortType
		{
			get
			{
				PagingCollectionUpdater<Review, ReviewLoader> updater;
				if (colectionsDictionary.TryGetValue(this.SortType, out updater))
				{
					if (updater.State == LoaderState.NoOneItem)
					{
						return SortType.None;
					}
				}
				return this.SortType;
			}
		}

		public async Task<bool> Reload()
		{
			var success = true;
			// Both updaters reload one after another, not only the shown one. The result is true
			// only if every reload succeeds, and a failure does not skip the later reloads.
			foreach (var updater in colectionsDictionary)
			{
				success &= await updater.Value.Reload();
			}
			return success;
		}

		class ReviewLoader : Review, ILoader
		{
			private bool isLoading;
			private Func<Task> load;
			private Func<Task> reload;

			public ReviewLoader()
			{
				State = LoaderState.Loading;
			}

			public LoaderState State { get; set; }

			public void Initialize(Func<Task> loadMoreData, Func<Task> reloadData, Func<Task> onError = null)
			{
				this.load = loadMoreData;
				this.reload = reloadData;
			}

			/// <summary>
			/// Callers cannot await this method; the isLoading flag drops calls that arrive while a
			/// load or reload is in progress.
			/// </summary>
			public async void LoadMore()
			{
				if (isLoading)
				{
					return;
				}
				isLoading = true;
				await load.Invoke();
				isLoading = false;
			}

			public async void Reload()
			{
				if (isLoading)
				{
					return;
				}
				isLoading = true;
				await reload.Invoke();
				isLoading = false;
			}

			/// <summary>
			/// An error is answered by requesting the next page again.
			/// </summary>
			public void OnError()
			{
				LoadMore();
			}

			public void RaiseStateChanged()
			{
				OnPropertyChanged(nameof(State));
			}
		}
	}
}
