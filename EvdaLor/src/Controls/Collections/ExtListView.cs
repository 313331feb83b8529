/*
 * A recycling ListView that clears each selection unless SelectionEnabled is set, stores the
 * visible index range reported through OnVisibleRangeChanged and raises VisibleRangeChanged only
 * when that range changes. It scrolls by walking ItemsSource to find the requested row.
 */
using System;
using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
    public class ExtListView : ListView, IScrollable
    {
        public bool DifferentRowSize { get; set; }

        public struct VisibleRange
        {
            public VisibleRange(int firstIndex, int lastIndex)
            {
                FirstIndex = firstIndex;
                LastIndex = lastIndex;
            }

            public int FirstIndex { get; }

            public int LastIndex { get; }
            public override string ToString() => $"visibleRange: {FirstIndex} : {LastIndex}";
        }

        public ExtListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            SelectionEnabled = false;
            ItemSelected += OnItemSelected;
        }

        public bool SelectionEnabled { get; set; }

        public VisibleRange VisibleIndexRange { get; private set; }
        private void OnItemSelected(object sender, SelectedItemChangedEventArgs selectedItemChangedEventArgs)
        {
            // Setting SelectedItem back to null undoes the tap, so rows stay unselected while
            // selection is disabled.
            if (!SelectionEnabled) SelectedItem = null;
        }

        public void OnVisibleRangeChanged(int firstIndex, int lastIndex)
        {
            // Repeated reports are dropped; because the stored range starts as 0 to 0, a first
            // report of (0, 0) raises nothing, while (0, 5) is stored and raised.
            if (firstIndex == VisibleIndexRange.FirstIndex && lastIndex == VisibleIndexRange.LastIndex) return;
            var vr = new VisibleRange(firstIndex, lastIndex);
            VisibleIndexRange = vr;
            VisibleRangeChanged?.Invoke(this, vr);
        }

        public event EventHandler<VisibleRange> VisibleRangeChanged;


        public void ScrollToItem(object rowContext)
        {
            var ie = ItemsSource.GetEnumerator();
            ie.Reset();
            object dest = null;
            while(ie.MoveNext())
            {
                // Both sides are typed object, so this is reference equality and an equal but
                // distinct object is not matched.
                if(rowContext==ie.Current)
                {
                    dest = rowContext;
                    break;
                }
            }
            if(dest!=null)
            {
                ScrollTo(dest, ScrollToPosition.Center, true);
            }
            else
            {
                // When the row is not in ItemsSource, the list falls back to its first item.
                ScrollToStart();
            }
        }

        public void ScrollToStart()
        {
            var ie = ItemsSource.GetEnumerator();
            ie.Reset();
            // An empty source leaves the scroll position unchanged.
            if (!ie.MoveNext()) return;
            var dest = ie.Current;
            if(dest != null)
            {
                ScrollTo(dest, ScrollToPosition.End, true);
            }
        }

        public Action RequestRangeUpdate { get; set; }
    }
}
