/*
 * Keeps one paged comment source per sort order for a news item and shows whichever is selected
 * through the single Comments collection. The constructor builds two updaters, one for new and one
 * for popular order, each fetching pages through the social service, and then switches to new
 * order. Switch detaches the old updater from Comments before attaching the chosen one, so only
 * the selected order feeds that collection. Reload refreshes every sort order, not just the
 * visible one.
 */
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvdaLor.Services
{
    internal class CommentDataProvider : ObservableObject
    {

        public const int CommentCount = 10;

        /// <summary>
        /// A Comment that also serves as the updater's loader item; it starts in Loading state and
        /// turns LoadMore and Reload requests into calls of the delegates given to Initialize,
        /// which must run before either.
        /// </summary>
        private class CommentLoader: Comment, ILoader
        {
            public CommentLoader()
            {
                State = LoaderState.Loading;
            }

            public LoaderState State { get; set; }

            private bool isLoading;
            private Func<Task> load;
            private Func<Task> reload;

            public void Initialize(Func<Task> loadMoreData, Func<Task> reloadData, Func<Task> onError = null)
            {
                load = loadMoreData;
                reload = reloadData;
            }

            /// <summary>
            /// The isLoading flag drops calls made while an earlier load or reload is still
            /// awaited, and both methods share it, so at most one delegate runs at a time per
            /// loader; being async void, callers cannot await the outcome.
            /// </summary>
            public async void LoadMore()
            {
                if (isLoading)
                {
                    return;
                }
                isLoading = true;
                await load();
                isLoading = false;
            }

            public async void Reload()
            {
                if (isLoading)
                {
                    return;
                }
                isLoading = true;
                await reload();
                isLoading = false;
            }

            /// <summary>
            /// Error recovery retries the next-page load under the same in-progress guard.
            /// </summary>
            public void OnError()
            {
                LoadMore();
            }

            /// <summary>
            /// Needed because State is an auto-property and does not notify on its own.
            /// </summary>
            public void RaiseStateChanged()
            {
                OnPropertyChanged(nameof(State));
            }
        }

        public event EventHandler OnDataChanged;

        readonly Dictionary<SortType, PagingCollectionUpdater<Comment, CommentLoader>> colectionsDictionary;

        public CommentDataProvider(ISocialService service, News news, Action<Comment> initComment)
        {
            Comments = new ObservableCollection<Comment>();

            var newCommentsColection = new PagingCollectionUpdater<Comment, CommentLoader>(
                CommentCount, 
                CommentCount,
                new CommentLoader(), 
                (offset, count) => service.GetCommentsAsync(news, offset, count, SortType.NewReview),
                initComment);

            var populatComentsColection = new PagingCollectionUpdater<Comment, CommentLoader>(
                CommentCount, 
                CommentCount, 
                new CommentLoader(), 
                (offset, count) => service.GetCommentsAsync(news, offset, count, SortType.PopularReview),
                initComment);

            colectionsDictionary = new Dictionary<SortType, PagingCollectionUpdater<Comment, CommentLoader>>
            {
                { SortType.NewReview, newCommentsColection},
                { SortType.PopularReview, populatComentsColection}
            };

            Switch(SortType.NewReview);
        }

        /// <summary>
        /// Selecting the current order again returns at once. Otherwise EfficientSortType is
        /// announced before detaching, after SortType changes and after the new updater is attached
        /// to Comments, and OnDataChanged fires last.
        /// </summary>
        public void Switch(SortType sortType)
        {
            if (SortType == sortType)
            {
                return;
            }
            OnPropertyChanged(nameof(EfficientSortType));

            PagingCollectionUpdater<Comment, CommentLoader> p;
            if (colectionsDictionary.TryGetValue(SortType, out p))
            {
                p.DetachCurrentCollection();
            }

            SortType = sortType;
            OnPropertyChanged(nameof(EfficientSortType));
            if (colectionsDictionary.TryGetValue(SortType, out p))
            {
                p.AttachCollection(Comments);
            }

            OnPropertyChanged(nameof(EfficientSortType));
            OnDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reports None instead of the chosen order while the selected updater is in NoOneItem
        /// state; for example, with PopularReview selected and no popular comments, this yields
        /// None.
        /// </summary>
        public SortType EfficientSortType
        {
            get
            {
                PagingCollectionUpdater<Comment, CommentLoader> p;
                if (colectionsDictionary.TryGetValue(SortType, out p) && p.State == LoaderState.NoOneItem)
                {
                    return SortType.None;
                }
                return SortType;
            }
        }

        public SortType SortType { get; private set; }
        
        public ObservableCollection<Comment> Comments { get; }

        /// <summary>
        /// Reloads the updaters one after another; because &amp;= does not short-circuit, a failed
        /// first reload still lets the next run, and the result is true only if every reload
        /// succeeds.
        /// </summary>
        public async Task<bool> Reload()
        {
            bool result = true;
            foreach (var p in colectionsDictionary)
            {
                result &= await p.Value.Reload();
            }
            return result;
        }
    }
}
