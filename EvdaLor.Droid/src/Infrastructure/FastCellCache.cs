using System.Collections.Generic;
using Android.Views;
using EvdaLor.Controls.Collections;
using View = Android.Views.View;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// The native views made for fast cells, one cache per list view, so a recycled native view is
    /// rebound to a new item instead of being rendered again.
    /// </summary>
    public class FastCellCache : IFastCellCache
    {
        private readonly Dictionary<ViewGroup, FastCellCacheItem> cellCaches = new Dictionary<ViewGroup, FastCellCacheItem>();

        private FastCellCache()
        {
        }

        public static FastCellCache Instance { get; } = new FastCellCache();

        public FastCellCacheItem GetCellCache(ViewGroup parent)
        {
            FastCellCacheItem cache;
            if (!cellCaches.TryGetValue(parent, out cache))
            {
                cache = new FastCellCacheItem();
                cellCaches[parent] = cache;
            }

            return cache;
        }

        /// <summary>
        /// Forgets every list's views, e.g. when the lists are gone with their page.
        /// </summary>
        public void FlushAllCaches()
        {
            foreach (var cache in cellCaches.Values)
            {
                cache.Flush();
            }

            cellCaches.Clear();
        }

        public class FastCellCacheItem
        {
            private readonly Dictionary<View, FastCell> cachedCells = new Dictionary<View, FastCell>();

            public bool IsCached(View view)
            {
                return cachedCells.ContainsKey(view);
            }

            public void CacheCell(FastCell cell, View view)
            {
                cachedCells[view] = cell;
            }

            /// <summary>
            /// The cell that made the view takes the new item's data; the view stays as it is.
            /// </summary>
            public void RecycleCell(View view, FastCell newCell)
            {
                FastCell cell;
                if (cachedCells.TryGetValue(view, out cell))
                {
                    cell.PrepareCell(newCell.BindingContext);
                }
            }

            public void Flush()
            {
                cachedCells.Clear();
            }
        }
    }
}
