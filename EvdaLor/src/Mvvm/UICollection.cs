using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EvdaLor.Mvvm
{
	/// <summary>
	/// An observable list that also reports each changed item with its index through Changed, as
	/// the collection views draw item by item.
	/// </summary>
	public class UICollection<T> : ObservableCollection<T>, INotifyChanged<T>
	{
		private string title;

		public UICollection (bool forceInitialization = false)
		{
		}

		public UICollection (IEnumerable<T> items) : base (items)
		{
		}

		public event CollectionCangedEventHandler<T> Changed;

		public string Title {
			get { return title; }
			set {
				title = value;
				OnPropertyChanged (new PropertyChangedEventArgs (nameof (Title)));
			}
		}

		protected override void OnCollectionChanged (NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionChanged (e);
			var changed = Changed;
			if (changed == null) {
				return;
			}
			switch (e.Action) {
			case NotifyCollectionChangedAction.Reset:
				changed (default (T), -1, e.Action);
				break;
			case NotifyCollectionChangedAction.Move:
				changed ((T)e.NewItems [0], e.NewStartingIndex, e.Action);
				break;
			default:
				// A replace is told as the old item removed and the new one added at its place.
				if (e.OldItems != null) {
					for (int i = e.OldItems.Count - 1; i >= 0; i--) {
						changed ((T)e.OldItems [i], e.OldStartingIndex + i, NotifyCollectionChangedAction.Remove);
					}
				}
				if (e.NewItems != null) {
					for (int i = 0; i < e.NewItems.Count; i++) {
						changed ((T)e.NewItems [i], e.NewStartingIndex + i, NotifyCollectionChangedAction.Add);
					}
				}
				break;
			}
		}
	}
}
