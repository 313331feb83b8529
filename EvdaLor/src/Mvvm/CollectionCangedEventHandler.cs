/*
 * Delegate for one collection change: the item, its index and the action.
 */
using System;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace EvdaLor.Mvvm
{
	public delegate void CollectionCangedEventHandler<in T>(T item, Int32 index, NotifyCollectionChangedAction action);
}
