/*
 * Keeps items of type T in memory by Id, backed by a local repository and a remote fetch delegate.
 * GetData reads the repository once, serves clean items from memory and fetches missing or stale
 * ids remotely; fetched items are written to both the repository and memory. SetNeedUpdate and
 * SetNeedForceUpdate mark ids stale, and SetData stores items directly. The cache dictionary
 * doubles as the lock for cache, dirtyItems and allData, while remoteLocker lets only one remote
 * fetch run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvdaLor.Models;
using EvdaLor.Services;

namespace EvdaLor.Utils
{
    internal class DataCache<T> : IDataCache<T>
        where T : class, IIdentity, new()
    {
        private readonly ILocalRepository localRepository;
        private readonly Func<IEnumerable<int>, Response<List<T>>> getRemoteData;
        /// <summary>
        /// Set once the repository has been read into cache; Drop does not reset it, so the
        /// repository is not reread afterwards.
        /// </summary>
        private bool localStorageLoaded;
        private readonly Dictionary<int, T> cache = new Dictionary<int, T>();
        private readonly object remoteLocker = new object();
        /// <summary>
        /// Ids whose cached copy, if any, is stale; an id stays here until a remote fetch or
        /// SetData stores it.
        /// </summary>
        private readonly HashSet<int> dirtyItems = new HashSet<int>();

        /// <summary>
        /// Snapshot list of cache values handed out by GetAllData; every mutation sets it to null
        /// so the next call rebuilds it, and callers share the same instance until then.
        /// </summary>
        private List<T> allData;

        public DataCache(
            ILocalRepository localRepository, Func<IEnumerable<int>, Response<List<T>>> getRemoteData)
        {
            this.localRepository = localRepository;
            this.getRemoteData = getRemoteData;
        }

        public int Count => this.cache.Count;

        /// <summary>
        /// With onlyCahced false, first refetches every stale id and waits for it. It does not read
        /// the repository, so it returns only what is already in memory.
        /// </summary>
        public List<T> GetAllData(bool onlyCahced = false)
        {
            if (!onlyCahced && this.dirtyItems.Count != 0)
            {
                List<int> dirtyIds;
                lock (this.cache)
                {
                    dirtyIds = this.dirtyItems.ToList();
                }

                // The return value is ignored: fetched items land in cache, and on failure the
                // stale copies stay.
                this.LoadRemoteData(dirtyIds, new List<T>());
            }

            lock (this.cache)
            {
                return this.allData ?? (this.allData = this.cache.Values.ToList());
            }
        }

        /// <summary>
        /// Result order is clean cached items first, then remote or stale items. Unknown ids are
        /// left out when onlyCached is true or when the fetch fails, and on failure stale items
        /// come back in their cached form.
        /// </summary>
        public List<T> GetData(IEnumerable<int> ids, bool onlyCached = false)
        {
            this.LoadLocalData();

            List<T> local;
            List<int> unfound;
            List<T> dirty;
            bool isEnough = this.TryGetFromCache(ids, out local, out dirty, out unfound);

            if (onlyCached)
            {
                local.AddRange(dirty);
            }
            else if (!isEnough)
            {
                // The fetch runs only if some id is missing or stale; clean items never cause a
                // call.
                local.AddRange(this.LoadRemoteData(unfound, dirty));
            }

            return local;
        }

        /// <summary>
        /// Writes to the repository before memory, inside the lock, and clears the stale mark of
        /// each stored id.
        /// </summary>
        public void SetData(List<T> data)
        {
            lock (this.cache)
            {
                this.localRepository.InsertOrReplaceAll(data);
                foreach (var item in data)
                {
                    this.cache[item.Id] = item;
                    this.dirtyItems.Remove(item.Id);
                }

                this.allData = null;
            }
        }

        /// <summary>
        /// Marks ids stale but keeps the cached copies, so onlyCached reads still return them.
        /// </summary>
        public void SetNeedUpdate(IEnumerable<IIdentity> ids)
        {
            lock (this.cache)
            {
                foreach (IIdentity identity in ids)
                {
                    this.dirtyItems.Add(identity.Id);
                }

                this.allData = null;
            }
        }

        /// <summary>
        /// Also removes the cached copy, so until a refetch the id counts as missing and onlyCached
        /// reads leave it out.
        /// </summary>
        public void SetNeedForceUpdate(IEnumerable<IIdentity> ids)
        {
            lock (this.cache)
            {
                foreach (var identity in ids)
                {
                    this.cache.Remove(identity.Id);
                    this.dirtyItems.Add(identity.Id);
                }

                this.allData = null;
            }
        }

        /// <summary>
        /// Empties the repository and memory; stale marks and the loaded flag stay as they are.
        /// </summary>
        public void Drop()
        {
            lock (this.cache)
            {
                this.localRepository.Drop<T>();
                this.cache.Clear();
                this.allData = null;
            }
        }

        /// <summary>
        /// Double-checked load: the unlocked test skips the lock after the first load, and the
        /// locked test stops a second thread from loading again. Add throws if the repository
        /// returns two items with one Id.
        /// </summary>
        private void LoadLocalData()
        {
            if (this.localStorageLoaded)
            {
                return;
            }

            lock (this.cache)
            {
                if (this.localStorageLoaded)
                {
                    return;
                }

                var items = this.localRepository.GetAll<T>();
                this.cache.Clear();
                foreach (var item in items)
                {
                    this.cache.Add(item.Id, item);
                }

                this.localStorageLoaded = true;
                this.allData = null;
            }
        }

        /// <summary>
        /// Splits ids into clean cached items, stale cached items and unknown ids, and returns true
        /// only when nothing needs fetching. Example: 1 clean, 2 stale and 3 absent give local [1],
        /// dirty [2], unfound [3] and false. Duplicate ids are repeated in the lists.
        /// </summary>
        private bool TryGetFromCache(
            IEnumerable<int> ids, out List<T> local, out List<T> dirty, out List<int> unfound)
        {
            lock (this.cache)
            {
                local = new List<T>();
                unfound = new List<int>();
                dirty = new List<T>();
                foreach (var id in ids)
                {
                    T item;
                    if (this.cache.TryGetValue(id, out item))
                    {
                        if (this.dirtyItems.Contains(id))
                        {
                            dirty.Add(item);
                        }
                        else
                        {
                            local.Add(item);
                        }
                    }
                    else
                    {
                        unfound.Add(id);
                    }
                }

                return unfound.Count + dirty.Count == 0;
            }
        }

        private List<T> LoadRemoteData(IEnumerable<int> ids, List<T> dirty)
        {
            try
            {
                var idList = new List<int>(ids);
                // Stale items are refetched together with the unknown ids in one request.
                idList.AddRange(dirty.Select(i => i.Id));
                if (idList.Count == 0)
                {
                    return new List<T>();
                }

                // If no other fetch is running, fetch at once. Otherwise wait for that fetch, then
                // check the cache again, since it may already have stored some of these ids.
                if (Monitor.TryEnter(this.remoteLocker))
                {
                    return this.GetRemoteData(idList, dirty);
                }

                Monitor.Enter(this.remoteLocker);
                return this.GetFromCacheAndRemote(idList);
            }
            finally
            {
                // Releases the lock only on the paths that took it.
                if (Monitor.IsEntered(this.remoteLocker))
                {
                    Monitor.Exit(this.remoteLocker);
                }
            }
        }

        /// <summary>
        /// Runs after waiting on remoteLocker; all ids are sorted again, and only those still
        /// missing or stale are fetched.
        /// </summary>
        private List<T> GetFromCacheAndRemote(IEnumerable<int> ids)
        {
            List<T> local;
            List<int> unfound;
            List<T> dirty;
            if (!this.TryGetFromCache(ids, out local, out dirty, out unfound))
            {
                local.AddRange(this.GetRemoteData(unfound, dirty));
            }

            return local;
        }

        /// <summary>
        /// On failure returns the stale items unchanged, so callers still get the old copies. On
        /// success stores response.Data in the repository and memory, clears their stale marks and
        /// returns it as received.
        /// </summary>
        private List<T> GetRemoteData(IEnumerable<int> ids, List<T> dirty)
        {
            var response = this.getRemoteData(ids);
            if (!response.IsSuccess)
            {
                return dirty;
            }

            lock (this.cache)
            {
                this.localRepository.InsertOrReplaceAll(response.Data);
                foreach (var item in response.Data)
                {
                    this.cache[item.Id] = item;
                    this.dirtyItems.Remove(item.Id);
                }

                this.allData = null;
            }

            return response.Data;
        }
    }
}
