/*
 * Tracks paging state for a list and runs caller-supplied delegates for load-more, reload and
 * retry after an error. Initialize must be called first; each action checks State, and LoadImpl
 * stops overlapping runs. The delegates set State themselves, and LoadImpl sets only NetworkError,
 * when one throws.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.Mvvm;

namespace EvdaLor.Utils
{
    internal class DefaultLoader : ObservableObject, ILoader
    {
        private Func<Task> reload;
        private Func<Task> loadMore;
        private Func<Task> onError;
        private bool isLoading;
        private LoaderState state;

        public LoaderState State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.SetProperty(ref this.state, value);
            }
        }

        public void Initialize(Func<Task> loadMoreData, Func<Task> reloadData, Func<Task> reloadOnError = null)
        {
            this.reload = reloadData;
            this.loadMore = loadMoreData;
            // Retry falls back to the load-more delegate, then to reload, when no retry delegate
            // is given.
            this.onError = reloadOnError ?? this.loadMore ?? reloadData;

            this.State = LoaderState.CanLoadMore;
        }

        public void LoadMore()
        {
            // Load-more is ignored while loading or after completion. Reload below still works
            // after completion, and OnError runs only from NetworkError.
            if (this.loadMore == null || this.State == LoaderState.Loading || this.State == LoaderState.Completed)
            {
                return;
            }

            this.LoadImpl(this.loadMore);
        }

        public void Reload()
        {
            if (this.reload == null || this.State == LoaderState.Loading)
            {
                return;
            }

            this.LoadImpl(this.reload);
        }

        public void OnError()
        {
            if (this.onError == null || this.State != LoaderState.NetworkError)
            {
                return;
            }

            this.LoadImpl(this.onError);
        }

        /// <summary>
        /// async void: an exception thrown by the delegate is caught here and sets NetworkError, and
        /// isLoading is always reset.
        /// </summary>
        private async void LoadImpl(Func<Task> load)
        {
            // isLoading blocks a second run even when a delegate has not moved State to Loading.
            if (this.isLoading)
            {
                return;
            }

            this.isLoading = true;
            try
            {
                await load();
            }
            catch (Exception)
            {
                this.State = LoaderState.NetworkError;
            }
            finally
            {
                this.isLoading = false;
            }
        }

        /// <summary>
        /// Raises PropertyChanged for State with no new value, so bindings read it again.
        /// </summary>
        public void RaiseStateChanged()
        {
            this.OnPropertyChanged(nameof(State));
        }
    }
}
