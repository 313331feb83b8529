/*
 * Flattens an observable source collection into rows of at most groupCount items, with an optional
 * title row first, so a list view can show the items as a grid. SetCollection subscribes to the
 * source, and every change reruns Rebuild. Rebuild recomputes all rows, then edits the existing
 * rows in place, appending or trimming at the end, rather than replacing the list. Each ItemsRow
 * likewise updates only the positions whose item differs, and reports a fixed size through
 * Measure.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class CollectionGroupper<T> : ObservableCollection<object>
    {
        private ObservableCollection<T> sourceCollection;
        private readonly int groupCount;
        private readonly Size rowSize;
        private readonly string header;

        public CollectionGroupper(int groupCount, Size rowSize = default(Size), string header = null)
        {
            this.groupCount = groupCount;
            this.rowSize = rowSize;
            this.header = header;
        }

        public void SetCollection(ObservableCollection<T> newCollection)
        {
            // Unsubscribing first stops the old source from rebuilding this list after it is
            // replaced. Clear runs only when the old source had items, so a title row left from an
            // empty source is kept and is not added again.
            if (this.sourceCollection != null)
            {
                this.sourceCollection.CollectionChanged -= this.OnCollectionChanged;
                if (this.sourceCollection.Count > 0)
                {
                    this.Clear();
                }
            }
            this.sourceCollection = newCollection;
            if (this.sourceCollection != null)
            {
                this.Rebuild(this.sourceCollection);
                this.sourceCollection.CollectionChanged += this.OnCollectionChanged;
            }
        }

        private void Rebuild(IEnumerable<T> collection)
        {
            // Chunks the items in order: with groupCount 3 and seven items the buffer holds rows
            // of 3, 3 and 1. A groupCount of zero or less never matches, so all items fall into
            // one row.
            var buffer = new List<List<T>>();
            var newRow = new List<T>();
            foreach (var item in collection)
            {
                newRow.Add(item);
                if (newRow.Count == this.groupCount)
                {
                    buffer.Add(newRow);
                    newRow = new List<T>();
                }
            }
            if (newRow.Count > 0)
            {
                buffer.Add(newRow);
            }

            // Item rows start at index headerSize. The title row is added only to an empty list,
            // so later rebuilds keep the existing one.
            var headerSize = string.IsNullOrEmpty(this.header) ? 0 : 1;
            if (headerSize == 1 && this.Count == 0)
            {
                this.Add(new TitleRow(this.header));
            }

            // Row i sits at index i + headerSize. When that index equals Count the row is new and
            // is appended; otherwise the existing row object is updated in place, so bound views
            // keep it.
            for (int i = 0; i < buffer.Count; ++i)
            {
                if (i == this.Count - headerSize)
                {
                    this.Add(new ItemsRow(buffer[i], this.rowSize));
                }
                else
                {
                    ((ItemsRow)this[i + headerSize]).Update(buffer[i]);
                }
            }

            // Drops leftover rows when the source shrank, for example from three rows to two.
            while (this.Count - headerSize > buffer.Count)
            {
                this.RemoveAt(this.Count - 1);
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Every change kind, Reset included, rebuilds from the whole sender instead of
            // applying the event's delta.
            this.Rebuild((IEnumerable<T>)sender);
        }

        public class TitleRow
        {
            public string Title { get; set; }
            public TitleRow(string title)
            {
                this.Title = title;
            }
        }

        public class ItemsRow : ObservableCollection<T>, IMeasuarable
        {
            private readonly Size rowSize;
            public ItemsRow(IEnumerable<T> items, Size rowSize) : base(items)
            {
                this.rowSize = rowSize;
            }

            /// <summary>
            /// Matches this row to items with few notifications: positions whose item differs by
            /// Equals are replaced, missing positions are appended, and surplus ones are removed
            /// from the end.
            /// </summary>
            public void Update(IList<T> items)
            {
                for (int i = 0; i < items.Count; ++i)
                {
                    if (i == this.Count)
                    {
                        this.Add(items[i]);
                    }
                    else if (!Equals(this[i], items[i]))
                    {
                        this[i] = items[i];
                    }
                }

                while (this.Count > items.Count)
                {
                    this.RemoveAt(this.Count - 1);
                }
            }

            /// <summary>
            /// Returns the size given at construction, whatever the row holds.
            /// </summary>
            public Size Measure()
            {
                return this.rowSize;
            }
        }
    }
}
