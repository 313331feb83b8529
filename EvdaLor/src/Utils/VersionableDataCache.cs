/*
 * Wraps DataCache for items that carry a Version and filters writes and stale marks by it, while
 * reads pass straight through. Before SetData, SetNeedUpdate or SetNeedForceUpdate, each versioned
 * entry is compared with its cached copy and dropped when the Version matches, so unchanged items
 * are neither rewritten nor refetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.Models;
using EvdaLor.Services;

namespace EvdaLor.Utils
{
    internal class VersionableDataCache<T> : IDataCache<T>
        where T : class, IVersionable, new()
    {
        private readonly DataCache<T> dataCache;

        public VersionableDataCache(
            ILocalRepository localRepository, Func<IEnumerable<int>, Response<List<T>>> getRemoteData)
        {
            this.dataCache = new DataCache<T>(localRepository, getRemoteData);
        }

        public int Count => this.dataCache.Count;

        public VersionableDataCache(DataCache<T> dataCache)
        {
            this.dataCache = dataCache;
        }

        public List<T> GetAllData(bool onlyCahced = false)
        {
            return this.dataCache.GetAllData(onlyCahced);
        }

        public List<T> GetData(IEnumerable<int> ids, bool onlyCached = false)
        {
            return this.dataCache.GetData(ids, onlyCached);
        }

        public void SetData(List<T> data)
        {
            // New versioned items not yet cached are kept here, so SetData still stores them.
            var items = this.GetItemsForUpdate(data, true);
            this.dataCache.SetData(items.Cast<T>().ToList());
        }

        public void SetNeedUpdate(IEnumerable<IIdentity> ids)
        {
            var items = this.GetItemsForUpdate(ids, false);
            this.dataCache.SetNeedUpdate(items);
        }

        public void SetNeedForceUpdate(IEnumerable<IIdentity> ids)
        {
            var items = this.GetItemsForUpdate(ids, false);
            this.dataCache.SetNeedForceUpdate(items);
        }

        /// <summary>
        /// Non-versioned identities always pass. Example: A v2 cached as v1 is kept, B v3 cached as
        /// v3 is dropped, and C, not cached, is kept only when addUncached is true. ToDictionary
        /// throws if two entries share an Id.
        /// </summary>
        private List<IIdentity> GetItemsForUpdate(IEnumerable<IIdentity> ids, bool addUncached)
        {
            List<IIdentity> uniques;
            List<IVersionable> versions;
            SortUniques(ids, out uniques, out versions);
            var versionIds = versions.ToDictionary(v => v.Id, v => v);

            // With onlyCached true this reads memory and the repository without a remote call, and
            // includes stale copies.
            foreach (var item in this.dataCache.GetData(versions.Select(v => v.Id), true))
            {
                if (item.Version != versionIds[item.Id].Version)
                {
                    uniques.Add(versionIds[item.Id]);
                }

                versionIds.Remove(item.Id);
            }

            if (addUncached)
            {
                uniques.AddRange(versionIds.Values);
            }

            return uniques;
        }

        private void SortUniques(
            IEnumerable<IIdentity> ids, out List<IIdentity> uniques, out List<IVersionable> versions)
        {
            versions = new List<IVersionable>();
            uniques = new List<IIdentity>();
            foreach (var identity in ids)
            {
                var versionable = identity as IVersionable;
                if (versionable != null)
                {
                    versions.Add(versionable);
                }
                else
                {
                    uniques.Add(identity);
                }
            }
        }
    }
}
