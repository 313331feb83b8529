using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvdaLor.Utils
{
    /// <summary>
    /// Reads a data cache off the calling thread. The whole set comes from outside through
    /// SetActualData, e.g. with the shop layout, and is read back as one list.
    /// </summary>
    internal class AsyncDataCache<T>
    {
        private readonly IDataCache<T> dataCache;

        public AsyncDataCache(IDataCache<T> dataCache)
        {
            this.dataCache = dataCache;
        }

        /// <summary>
        /// Everything cached, stored items included. Unless onlyCached is set, items marked for
        /// update are fetched again first.
        /// </summary>
        public Task<List<T>> GetAllDataAsync(bool onlyCached = false)
        {
            return Task.Run(() =>
            {
                // A read by (no) ids loads the stored items into memory, which GetAllData alone
                // does not do, so data saved in an earlier run is there before the first update.
                this.dataCache.GetData(Enumerable.Empty<int>(), true);
                return this.dataCache.GetAllData(onlyCached);
            });
        }

        /// <summary>
        /// Takes the current data; the cache stores the items that are new or changed.
        /// </summary>
        public void SetActualData(List<T> data)
        {
            this.dataCache.SetData(data ?? new List<T>());
        }
    }
}
