/*
 * Renders a NativeListView<T> as an Android ListView whose rows are cells that a subclass makes
 * through CreateCell. One adapter is built in the constructor and kept for the renderer's life.
 * OnElementChanged creates the ListView once, puts the element's Header in a non-selectable header
 * row, converts ItemHeight to pixels and gives the element callbacks for visible-range and scroll
 * requests. The adapter follows ItemsSource and refreshes when the collection changes, and each
 * row it hands out reports the visible item range back to the element. The header row shifts every
 * ListView position, so item indexes are offset by HeaderViewsCount in both directions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using EvdaLor.Controls.Collections;
using FFImageLoading.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal abstract class NativeListViewRenderer<T> : ViewRenderer<NativeListView<T>, Android.Widget.ListView>
	{
		private readonly NativeListViewAdapter adapter;

		private FormsViewContainer headerView;

		protected NativeListViewRenderer()
		{
			// The lambda delays CreateCell until the adapter first needs a row. Cells get
			// GetItemHeight as a delegate, so they read itemHeight when they are built, not its
			// value at this point.
			adapter = new NativeListViewAdapter(() => CreateCell(Context, GetItemHeight), OnViewRequested);
		}

		protected abstract CellView CreateCell(Context context, Func<int> getHeight);

		protected override void OnElementChanged(ElementChangedEventArgs<NativeListView<T>> e)
		{
			base.OnElementChanged(e);

			// The ListView, header container and adapter are made only once; later element changes
			// reuse them.
			if (Control == null)
			{
				var listView = new Android.Widget.ListView(Context) {DividerHeight = 0};
				listView.CacheColorHint = Android.Graphics.Color.Transparent;

				headerView = new FormsViewContainer(Context, false);
				// Added before the adapter is set, which older Android versions require; as a
				// header it takes position 0.
				listView.AddHeaderView(headerView, null, false);

				listView.Adapter = adapter;
				SetNativeControl(listView);
			}

			if (e.NewElement != null)
			{
				// ItemHeight is in density-independent units: ItemHeight 40 at density 2.5 gives
				// 100 pixels here, and the cast truncates any fraction.
				itemHeight = (int) (e.NewElement.ItemHeight * Resources.DisplayMetrics.Density);

				if (e.NewElement.Header != null)
				{
					var renderer = Platform.CreateRenderer(e.NewElement.Header);
					headerView.Child = renderer;
					Platform.SetRenderer(e.NewElement.Header, renderer);
				}

				e.NewElement.InitFromRenderer(OnViewRequested, OnScrollToRequested);
			}

			// A null element or a null ItemsSource leaves the adapter with an empty list.
			adapter.Items = e.NewElement?.ItemsSource;
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only ItemsSource is followed after the element is set; ItemHeight and Header are
			// read once, in OnElementChanged.
			if (e.PropertyName == NativeListView<T>.ItemsSourceProperty.PropertyName)
			{
				adapter.Items = Element?.ItemsSource;
			}
		}

		private void OnViewRequested()
		{
			// Without a control both bounds are 0. Positions include the header row, so the header
			// count is taken off and they are clamped to the item range below.
			int visibleStart = Control != null ? Control.FirstVisiblePosition - Control.HeaderViewsCount : 0;
			int visibleEnd = Control != null ? Control.LastVisiblePosition - Control.HeaderViewsCount : 0;

			var items = Element?.ItemsSource;
			if (items == null || items.Count == 0) return;

			// For example, with one header, first visible position 0 and last visible 12, the
			// range is -1..11; with 5 items it is clamped to 0..4.
			visibleStart = Math.Max(0, visibleStart);
			visibleEnd = Math.Min(items.Count - 1, visibleEnd);

			Element?.OnVisibleRangeChanged(visibleStart, visibleEnd);
		}

		private void OnScrollToRequested(int index, ScrollToPosition position, bool shouldAnimate)
		{
			// Posted so it runs after pending layout, when Control.Height is current. itemPos
			// stays -1 for any position other than Start, End and Center, and the list then
			// scrolls without a fixed offset.
			Control.Post(() =>
			{
				int itemPos = -1;
				int myHeight = Control.Height;
				if (position == ScrollToPosition.Start)
				{
					itemPos = 0;
				}
				else if (position == ScrollToPosition.End)
				{
					// itemHeight is already in pixels here.
					itemPos = myHeight - itemHeight;
				}
				else if (position == ScrollToPosition.Center)
				{
					// With an 800 px list and 80 px rows, a centered item starts 360 px from the
					// top.
					itemPos = (myHeight - itemHeight) / 2;
				}

				if (shouldAnimate)
				{
					if (itemPos == -1)
					{
						// Item indexes become ListView positions by adding the header count.
						Control.SmoothScrollToPosition(index + Control.HeaderViewsCount);
					}
					else
					{
						Control.SmoothScrollToPositionFromTop(index + Control.HeaderViewsCount, itemPos);
					}
				}
				else
				{
					if (itemPos == -1)
					{
						Control.SetSelection(index + Control.HeaderViewsCount);
					}
					else
					{
						Control.SetSelectionFromTop(index + Control.HeaderViewsCount, itemPos);
					}
				}
			});
		}

		/// <summary>
		/// Row height in pixels, used until OnElementChanged sets it from the element.
		/// </summary>
		private int itemHeight = 40;

		private int GetItemHeight()
		{
			return itemHeight;
		}

		/// <summary>
		/// Base row for subclasses. Its minimum height is read from the height delegate once, at
		/// construction, so later height changes do not resize cells that already exist.
		/// </summary>
		protected abstract class CellView : Android.Widget.FrameLayout
		{
			private readonly Func<int> getHeight;

			protected CellView(Context context, Func<int> getHeight) : base(context)
			{
				this.getHeight = getHeight;
				SetMinimumHeight(getHeight());
			}

			public abstract void UpdateData(T data);
		}

		/// <summary>
		/// Feeds rows from Items; each row's id is simply its position.
		/// </summary>
		protected class NativeListViewAdapter : Android.Widget.BaseAdapter<T>
		{
			private readonly Func<CellView> cellFactory;
			private readonly Action onViewRequested;
			private IList<T> items = new List<T>();

			public NativeListViewAdapter(Func<CellView> cellFactory, Action onViewRequested)
			{
				this.cellFactory = cellFactory;
				this.onViewRequested = onViewRequested;
			}

			public override T this[int position] => Items[position];

			public override int Count => Items.Count;

			public IList<T> Items
			{
				get => items;
				set
				{
					// Unhooks the old list before replacing it, so a dropped collection no longer
					// refreshes this adapter. Null becomes an empty list, so Count and the indexer
					// stay usable.
					if (items is INotifyCollectionChanged items1) items1.CollectionChanged -= OnCollectionChanged;

					items = value ?? new List<T>();

					if (items is INotifyCollectionChanged items2) items2.CollectionChanged += OnCollectionChanged;

					NotifyDataSetChanged();
				}
			}

			public override long GetItemId(int position)
			{
				return position;
			}

			public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
			{
				// Reuses a recycled row when it is a CellView; otherwise the factory makes a new
				// one.
				var cell = convertView as CellView ?? cellFactory();
				// Data is bound on a later pass of the UI loop, after the row is returned; the
				// Count check skips binding if the list shrank in between.
				cell.Post(() => { if (position < Count) cell.UpdateData(this[position]); });
				// Every row request reports the visible range again, so scrolling keeps the
				// element up to date.
				onViewRequested();
				return cell;
			}

			private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				// Any kind of change refreshes the whole list.
				NotifyDataSetChanged();
			}
		}
	}
}
