/*
 * Reconciles stored items of T with a new set by id. Commit deletes the old ids that never
 * reappeared and inserts new items whose ids were not among the old ones. Dispose commits, so a
 * using block applies the changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvdaLor.Services
{
	class LocalCollectionUpdater<T> : IDisposable where T : class
	{
		private readonly ILocalRepository localRepository;
		private readonly Func<T, int> getId;
		private readonly HashSet<int> oldIds;
		private readonly List<T> newItems;

		public LocalCollectionUpdater(ILocalRepository localRepository, Func<T, int> getId)
		{
			this.localRepository = localRepository;
			this.getId = getId;
			this.oldIds = new HashSet<int>();
			this.newItems = new List<T>();
		}

		public void AddOldItems(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				oldIds.Add(getId(item));
			}
		}

		public void AddNewItems(IEnumerable<T> items)
		{
			// Remove both tests and consumes the id, so old items must be added first: old {1,2}
			// and new {2,3} delete 1 and insert only 3.
			newItems.AddRange(items.Where(item => !oldIds.Remove(getId(item))));
		}

		public void Commit()
		{
			if (oldIds.Count > 0)
			{
				localRepository.Delete<T>(oldIds);
			}
			if (newItems.Count > 0)
			{
				localRepository.InsertOrReplaceAll(newItems);
			}
		}

		public void Dispose()
		{
			Commit();
		}
	}
}
