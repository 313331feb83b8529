/*
 * Exposes a list of items to a platform renderer and relays scrolling and visible-range
 * information between this shared view and that renderer. The renderer passes in two callbacks
 * through InitFromRenderer. Until then, RequestRangeUpdate and every scroll call do nothing.
 * ScrollTo looks up an item's index and hands it to ScrollToIndex, which checks the index against
 * ItemsSource. The renderer reports visible rows back through OnVisibleRangeChanged.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
   
	public class NativeListView<T> : View, IScrollable
    {
        /// <summary>
        /// These callbacks are null until InitFromRenderer runs, and the null-conditional
        /// invocations turn earlier calls into no-ops.
        /// </summary>
        private System.Action requestRange;
        private Action<int, ScrollToPosition, bool> scrollToPosition;

        public NativeListView() 
        {
            HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.Start;      
        }

		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList<T>), typeof(NativeListView<T>));

		public IList<T> ItemsSource
		{
			get { return (IList<T>)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		private View header;
		public View Header
		{
			get { return header; }
			set
			{
				header = value;
				if (header == null)
					return;
				header.Parent = this;
                // As in OnBindingContextChanged, this keeps the header bound to the same context
                // as the list.
                header.BindingContext = this.BindingContext;
			}
		}

        public int ItemHeight { get; set; }

        public void ScrollToStart() {
            ScrollToIndex(0,ScrollToPosition.End,true);
        }

        public void RequestRangeUpdate()
        {
            requestRange?.Invoke();
        }

        public void ScrollTo(T item, ScrollToPosition position = ScrollToPosition.Center, bool animated = true) { 
            // With a null source the index is null and nothing scrolls. An item missing from the
            // list yields -1, which ScrollToIndex treats as out of range.
            var index = ItemsSource?.IndexOf(item);
            if (index != null)
                ScrollToIndex(index.Value, position, animated);
        }
        public void ScrollToIndex(int index, ScrollToPosition position, bool animated)
        {
            // A null ItemsSource makes the comparison false, so it takes the fallback as well. For
            // example, index 5 in a five-item list falls back to index 0 at End.
            if (index >= 0 && index < ItemsSource?.Count)
                scrollToPosition?.Invoke(index, position, animated);
            else scrollToPosition?.Invoke(0, ScrollToPosition.End, animated);
        }

        public void InitFromRenderer(Action requestRangeNative, Action<int, ScrollToPosition, bool> scrollToPositionNative) {
            this.requestRange = requestRangeNative;
            this.scrollToPosition = scrollToPositionNative;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (Header != null)
                Header.BindingContext = this.BindingContext;
        }


        public ExtListView.VisibleRange VisibleIndexRange { get; private set; }

        public void  OnVisibleRangeChanged(int firstIndex, int lastIndex)
        {
            // Identical consecutive reports, for example 3..9 twice, raise no event and leave
            // VisibleIndexRange unchanged.
            if (firstIndex == VisibleIndexRange.FirstIndex && lastIndex == VisibleIndexRange.LastIndex)
                return;

            var range = new ExtListView.VisibleRange(firstIndex, lastIndex);
            VisibleIndexRange = range;

            // Listeners receive the same range object that was just stored in VisibleIndexRange.
            VisibleRangeChanged?.Invoke(this, range);

        }
        public event EventHandler<ExtListView.VisibleRange> VisibleRangeChanged;
	}

}
