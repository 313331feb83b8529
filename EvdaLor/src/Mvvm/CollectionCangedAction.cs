/*
 * Immutable record of one collection change: the item affected, its index, and the kind of change.
 */
using System;
using System.Collections.Specialized;

namespace EvdaLor.Mvvm
{
	public struct CollectionCangedAction<T>
	{
		public readonly T Item;
		public readonly int Index;
		public readonly NotifyCollectionChangedAction Action;

		public CollectionCangedAction (T item, int index, NotifyCollectionChangedAction action)
		{
			Index = index;
			Item = item;
			Action = action;	
		}
	}
}
