/*
 * Loads a list in pages through requestData(offset, count) and mirrors it into an optional
 * ObservableCollection whose last element is the loader itself, as a footer row. Each request asks
 * for one item more than it will show; getting that extra item is how the code chooses between
 * CanLoadMore and Completed. The loader's load-more calls LoadData and its reload calls Reload,
 * and both set the loader's State around the request. innerCollection holds the loaded items, and
 * its lock guards it, the attached collection and the reloading flag; the awaits run outside the
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.Models;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    /// <summary>
    /// TLoader must also be a TData, so the loader can sit in the same list as the items.
    /// </summary>
    internal class PagingCollectionUpdater<TData, TLoader>
        where TLoader : class, TData, ILoader
    {
        private readonly List<TData> innerCollection;
        private readonly int startCount;
        private readonly int moreCount;
        private readonly TLoader loader;
        private readonly Func<int, int, Task<Response<List<TData>>>> requestData;
        private readonly Action<TData> initItemAction;
        private ObservableCollection<TData> updatableCollection;
        private bool reloading;

        public PagingCollectionUpdater(
            int startCount,
            int moreCount,
            TLoader loader,
            Func<int, int, Task<Response<List<TData>>>> requestData,
            Action<TData> initItemAction = null)
        {
            this.innerCollection = new List<TData>();
            this.startCount = startCount;
            this.moreCount = moreCount;
            this.loader = loader;
            this.requestData = requestData;
            this.initItemAction = initItemAction;
            // Set to Loading before Initialize; with DefaultLoader, Initialize then sets
            // CanLoadMore, so the first load-more can run.
            this.loader.State = LoaderState.Loading;

            this.loader.Initialize(this.LoadData, this.Reload);
        }

        public LoaderState State => this.loader.State;

        /// <summary>
        /// Rewrites the given collection in place instead of clearing it: shared indexes are
        /// replaced, missing ones appended, the loader put right after the items and extra entries
        /// removed. Example: 3 items into a collection of 5 give items at 0 to 2, the loader at 3
        /// and index 4 removed; into a collection of 1 they give index 0 replaced, 1 and 2 added
        /// and the loader appended.
        /// </summary>
        public void AttachCollection(ObservableCollection<TData> collection)
        {
            lock (this.innerCollection)
            {
                this.updatableCollection = collection;
                for (int i = 0; i < this.innerCollection.Count; i++)
                {
                    if (this.updatableCollection.Count == i)
                    {
                        this.updatableCollection.Add(this.innerCollection[i]);
                    }
                    else
                    {
                        this.updatableCollection[i] = this.innerCollection[i];
                    }
                }

                if (this.updatableCollection.Count == this.innerCollection.Count)
                {
                    this.updatableCollection.Add(this.loader);
                }
                else
                {
                    this.updatableCollection[this.innerCollection.Count] = this.loader;
                    while (this.updatableCollection.Count > this.innerCollection.Count + 1)
                    {
                        this.updatableCollection.RemoveAt(this.updatableCollection.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Stops mirroring; the loaded items stay and are copied again by the next
        /// AttachCollection.
        /// </summary>
        public void DetachCurrentCollection()
        {
            lock (this.innerCollection)
            {
                this.updatableCollection = null;
            }
        }

        /// <summary>
        /// Refetches from offset 0 as many items as are now shown, at least startCount, so a reload
        /// keeps the list length. Returns false only when it ends in NetworkError; a call during
        /// another reload returns true at once without fetching.
        /// </summary>
        public async Task<bool> Reload()
        {
            lock (this.innerCollection)
            {
                if (this.reloading)
                {
                    return true;
                }

                this.loader.State = LoaderState.Loading;
                this.loader.RaiseStateChanged();
                this.reloading = true;
            }

            // Example: startCount 20 with 35 loaded asks for 36; 36 back shows 35 with
            // CanLoadMore, and 30 back shows 30 with Completed.
            int count = Math.Max(this.innerCollection.Count, this.startCount);
            var response = await this.requestData(0, count + 1);
            lock (this.innerCollection)
            {
                this.innerCollection.Clear();
                // Clearing also removes the loader row, which is appended again after the items
                // below.
                this.updatableCollection?.Clear();
                if (response.IsSuccess)
                {
                    for (int i = 0; i < response.Data.Count && i < count; i++)
                    {
                        var item = response.Data[i];
                        this.initItemAction?.Invoke(item);
                        this.innerCollection.Add(item);
                        this.updatableCollection?.Add(item);
                    }

                    // ServerEnabled false means NetworkError even when the request succeeded.
                    if (!response.ServerEnabled)
                    {
                        this.loader.State = LoaderState.NetworkError;
                    }
                    else if (this.innerCollection.Count == 0)
                    {
                        this.loader.State = LoaderState.NoOneItem;
                    }
                    else
                    {
                        this.loader.State = response.Data.Count > count
                                                ? LoaderState.CanLoadMore
                                                : LoaderState.Completed;
                    }
                }
                else
                {
                    // The list was cleared above, so a failed request with the server enabled ends
                    // in NoOneItem.
                    if (!response.ServerEnabled)
                    {
                        this.loader.State = LoaderState.NetworkError;
                    }
                    else if (this.innerCollection.Count == 0)
                    {
                        this.loader.State = LoaderState.NoOneItem;
                    }
                    else
                    {
                        this.loader.State = response.Data.Count > this.moreCount
                                                ? LoaderState.CanLoadMore
                                                : LoaderState.Completed;
                    }
                }

                this.loader.RaiseStateChanged();
                this.updatableCollection?.Add(this.loader);
                this.reloading = false;
                return this.loader.State != LoaderState.NetworkError;
            }
        }

        /// <summary>
        /// Runs only from CanLoadMore or NetworkError, so after an error a load-more retries.
        /// Requests from offset innerCollection.Count and inserts each item before the last element
        /// of the attached collection, which must be the loader row.
        /// </summary>
        private async Task LoadData()
        {
            lock (this.innerCollection)
            {
                if (this.loader.State == LoaderState.Loading
                    || this.loader.State == LoaderState.Completed
                    || this.loader.State == LoaderState.NoOneItem)
                {
                    return;
                }

                this.loader.State = LoaderState.Loading;
                this.loader.RaiseStateChanged();
            }

            var response = await this.requestData(
                this.innerCollection.Count, this.moreCount + 1);
            lock (this.innerCollection)
            {
                if (response.IsSuccess)
                {
                    // Example: moreCount 10 asks for 11; 11 back adds 10 and leaves CanLoadMore,
                    // and 7 back adds 7 and sets Completed.
                    for (int i = 0; i < response.Data.Count && i < this.moreCount; i++)
                    {
                        var item = response.Data[i];
                        this.initItemAction?.Invoke(item);
                        this.innerCollection.Add(item);
                        this.updatableCollection?.Insert(this.updatableCollection.Count - 1, item);
                    }

                    if (!response.ServerEnabled)
                    {
                        this.loader.State = LoaderState.NetworkError;
                    }
                    else if (this.innerCollection.Count == 0)
                    {
                        this.loader.State = LoaderState.NoOneItem;
                    }
                    else
                    {
                        this.loader.State = response.Data.Count > this.moreCount
                                                ? LoaderState.CanLoadMore
                                                : LoaderState.Completed;
                    }
                }
                else
                {
                    if (!response.ServerEnabled)
                    {
                        this.loader.State = LoaderState.NetworkError;
                    }
                    else if (this.innerCollection.Count == 0)
                    {
                        this.loader.State = LoaderState.NoOneItem;
                    }
                    else
                    {
                        // A failed page with items already shown sets NetworkError, so the
                        // loader's retry, which with DefaultLoader defaults to load-more, calls
                        // LoadData again.
                        this.loader.State = LoaderState.NetworkError;
                    }
                }

                this.loader.RaiseStateChanged();
            }
        }
    }
}
