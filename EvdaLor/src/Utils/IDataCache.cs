/*
 * Contracts for identified and versioned entities, and for a typed cache that reads all items or
 * chosen ids, stores data, and marks ids for normal or forced update.
 */
using System;
using System.Collections.Generic;

namespace EvdaLor.Utils
{
	interface IIdentity
	{
		int Id { get; }
	}

	interface IVersionable : IIdentity
	{
		long Version { get; }
	}
	
	interface IDataCache<T>
	{
		int Count { get; }

		List<T> GetAllData(bool onlyCahced = false);

		List<T> GetData(IEnumerable<int> ids, bool onlyCached = false);

		void SetData(List<T> data);

		void SetNeedUpdate(IEnumerable<IIdentity> ids);
		void SetNeedForceUpdate(IEnumerable<IIdentity> ids);
	}
}
