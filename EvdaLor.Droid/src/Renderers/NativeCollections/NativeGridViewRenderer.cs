/*
 * Abstract renderer that shows a NativeGridView<T> as an Android RecyclerView, with subclasses
 * supplying the cell views. A horizontal view uses a linear layout manager that lays out one extra
 * item width ahead. A vertical view uses a grid whose column count UpdatePadding recomputes from
 * the element width, both on creation and when the size changes. The nested adapter wraps
 * ItemsSource, places the optional Forms header at position 0 and refreshes whenever the
 * collection reports a change. Spacing comes from an ItemDecoration that each UpdatePadding call
 * replaces.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;

using Android.Views;
using Android.Widget;
using EvdaLor.Controls.Collections;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ViewExtensions = EvdaLor.Droid.Infrastructure.ViewExtensions;
using Rect = Android.Graphics.Rect;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal abstract class NativeGridViewRenderer<T> : ViewRenderer<NativeGridView<T>, RecyclerView>
	{
		/// <summary>
		/// Subclasses build one cell for the given item size in pixels.
		/// </summary>
		protected abstract CellView<T> CreateCellView(Context context, int width, int height);

		protected override void OnElementChanged(ElementChangedEventArgs<NativeGridView<T>> e)
		{
			base.OnElementChanged(e);

			// A native control is built only when a new element is attached; detaching creates
			// nothing.
			if (e.NewElement != null)
			{
				var view = CreateRecyclerView(Context, e.NewElement);
				SetNativeControl(view);

				UpdatePadding(view, e.NewElement);
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// Replacing ItemsSource goes through the adapter setter, which moves the change
			// subscription and refreshes the list.
			if (e.PropertyName == NativeGridView<T>.ItemsSourceProperty.PropertyName)
			{
				adapter.Items = this.Element.ItemsSource;
			}
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);

			if (w > 0) // do not know why but sometimes size == 0 on start
			{
				UpdatePadding(Control, Element);
			}
		}

		private RecyclerView CreateRecyclerView(Context context, NativeGridView<T> formsView)
		{
			var recyclerView = new RecyclerView(context);

			if (formsView.IsHorizontal)
			{
				// ItemWidth in pixels becomes the extra layout space, so about one more item
				// beyond the visible area is laid out ahead of time.
				layoutManager = new PreCachedLinearLayoutManager(context, LinearLayoutManager.Horizontal, false, formsView.ItemWidth.ToPixels());
			}
			else
			{
				// Starts with one column; the real span count is set in UpdatePadding once the
				// element has a width.
				layoutManager = new GridLayoutManager(context, 1);
			}

			recyclerView.SetLayoutManager(layoutManager);
			// With no item animator, the full refreshes from NotifyDataSetChanged are not
			// animated.
			recyclerView.SetItemAnimator(null);
			recyclerView.HasFixedSize = true;
			recyclerView.HorizontalScrollBarEnabled = formsView.IsHorizontal;
			recyclerView.VerticalScrollBarEnabled = !formsView.IsHorizontal;

			adapter = new NativeGridViewAdapter(formsView, this, recyclerView);
			adapter.Items = formsView.ItemsSource;

			recyclerView.SetAdapter(adapter);

			return recyclerView;
		}

		private void UpdatePadding(RecyclerView view, NativeGridView<T> formsView)
		{
			// Native padding is cleared because all spacing and padding come from the decoration.
			view.SetPadding(0, 0, 0, 0);

			// The old decoration is removed first so its offsets are not applied twice.
			if (paddingDecoration != null)
			{
				view.RemoveItemDecoration(paddingDecoration);
			}

			if (formsView.IsHorizontal)
			{
				// int.MaxValue makes the decoration use the item count as the column count, so
				// every item sits in a single row.
				paddingDecoration = new SpaceItemsDecoration(
					formsView.ColumnSpacing.ToPixels(),
					formsView.RowSpacing.ToPixels(),
					int.MaxValue,
					!formsView.UsePadding,
					formsView.Padding.ToPixels());
			}
			else if (formsView.Width > 0)
			{
				var horizontalPaddings = formsView.UsePadding
					? formsView.Padding.HorizontalThickness
					: formsView.ColumnSpacing * 2;

				// One spacing is added back because n columns have only n - 1 gaps; e.g. width
				// 360, padding 20, spacing 10 and item width 100 give floor(350 / 110) = 3
				// columns.
				var columnsCount = (int) Math.Floor(
					(formsView.Width - horizontalPaddings + formsView.ColumnSpacing) /
					(formsView.ItemWidth + formsView.ColumnSpacing));

				var gridManager = (GridLayoutManager) this.layoutManager;
				paddingDecoration = new SpaceItemsDecoration(
					formsView.ColumnSpacing.ToPixels(),
					formsView.RowSpacing.ToPixels(),
					Math.Max(1, columnsCount),
					!formsView.UsePadding,
					formsView.Padding.ToPixels());

				// Math.Max keeps at least one column when the width is narrower than one item.
				gridManager.SpanCount = Math.Max(1, columnsCount);

				// Handle header spanning all columns
				gridManager.SetSpanSizeLookup(new HeaderSpanSizeLookup(adapter, gridManager));
			}

			// In a vertical view with no positive width yet, the previous decoration, if any, is
			// added back unchanged.
			if (paddingDecoration != null)
			{
				view.AddItemDecoration(paddingDecoration);
			}
		}

		private CellView<T> GetNewCell(NativeGridView<T> formsView)
		{
			var view = CreateCellView(Context,
									 formsView.ItemWidth.ToPixels(),
									 formsView.ItemHeight.ToPixels());

			// The minimums keep a cell from shrinking below the element's item size in pixels.
			view.SetMinimumWidth(formsView.ItemWidth.ToPixels());
			view.SetMinimumHeight(formsView.ItemHeight.ToPixels());

			return view;
		}

		private Android.Views.View CreateHeader(ViewGroup parent, Xamarin.Forms.View header)
		{
			if (header == null)
				return null;

			// Default isDirectHeight is false, so the header measures to its natural height rather
			// than the parent's.
			var renderer = new FormsViewContainer(Context);
			var headerRenderer = Platform.CreateRenderer(header);
			renderer.Child = headerRenderer;
			// Links the Forms header to its renderer so the Forms platform can find it.
			Platform.SetRenderer(header, headerRenderer);
			return renderer;
		}

		private NativeGridViewAdapter adapter;

		private RecyclerView.LayoutManager layoutManager;

		private RecyclerView.ItemDecoration paddingDecoration;

		private class NativeGridViewAdapter : RecyclerView.Adapter
		{
			private const int HeaderType = 2;
			private const int NormalItemType = 1;

			public NativeGridViewAdapter(NativeGridView<T> formsView, NativeGridViewRenderer<T> renderer, RecyclerView recyclerView)
			{
				this.formsView = formsView;
				this.renderer = renderer;
				this.recyclerView = recyclerView;
			}

			/// <summary>
			/// The header, when present, counts as one extra item ahead of the data.
			/// </summary>
			public override int ItemCount => Items.Count + (formsView.Header != null ? 1 : 0);

			public IList<T> Items
			{
				get
				{
					return items;
				}
				set
				{
					// Detaches from the old collection so it no longer triggers refreshes.
					if (items is INotifyCollectionChanged notify)
					{
						notify.CollectionChanged -= OnCollectionChanged;
					}

					// A null source becomes an empty list, so Count and indexing still work.
					items = value ?? new List<T>();

					if (items is INotifyCollectionChanged collection)
					{
						collection.CollectionChanged += OnCollectionChanged;
					}

					UpdateColection();
				}
			}

			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
			{
				// The header is not rebound; its content stays bound through Forms.
				if (!IsHeader(position))
				{
					var cellHolder = (CellHolder) holder;
					cellHolder.UpdateData(GetItem(position));
				}
			}

			public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
			{
				if (viewType == HeaderType)
				{
					return new HeaderHolder(renderer.CreateHeader(parent, formsView.Header));
				}

				var cell = renderer.GetNewCell(formsView);
				cell.PopulateLayout();

				return new CellHolder(cell);
			}

			public override int GetItemViewType(int position)
			{
				return IsHeader(position) ? HeaderType : NormalItemType;
			}

			public bool IsHeader(int position)
			{
				return formsView.Header != null && position == 0;
			}

			public int GetRealPosition(int position)
			{
				// Maps an adapter position to an index in Items; with a header, position 3 reads
				// Items[2].
				return formsView.Header == null ? position : position - 1;
			}

			public T GetItem(int position)
			{
				return Items[GetRealPosition(position)];
			}

			private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				UpdateColection();
			}

			private void UpdateColection()
			{
				// Each refresh resizes the view cache and redraws every item; any exception it
				// throws is caught and ignored.
				try
				{
					// Update cache's for RecyclerView
					recyclerView.SetItemViewCacheSize(ItemsCacheSize);

					NotifyDataSetChanged();
				}
				catch (Exception)
				{
				}
			}

			private int ItemsCacheSize
			{
				get
				{
					// Clamped to 5..30 and counting the header: 0 items give 5, 12 give 12, 100
					// give 30.
					return Math.Min(Math.Max(5, ItemCount), 30);
				}
			}

			private IList<T> items = new List<T>();

			private readonly NativeGridView<T> formsView;
			private readonly NativeGridViewRenderer<T> renderer;
			private readonly RecyclerView recyclerView;

			private class CellHolder : RecyclerView.ViewHolder
			{
				private readonly CellView<T> itemView;

				public CellHolder(CellView<T> itemView) : base(itemView)
				{
					this.itemView = itemView;
				}

				public void UpdateData(T data)
				{
					itemView.UpdateData(data);
				}
			}

			private class HeaderHolder : RecyclerView.ViewHolder
			{
				public HeaderHolder(Android.Views.View itemView) : base(itemView)
				{
				}
			}
		}

		private class HeaderSpanSizeLookup : GridLayoutManager.SpanSizeLookup
		{
			private readonly NativeGridViewAdapter adapter;
			private readonly GridLayoutManager manager;

			public HeaderSpanSizeLookup(NativeGridViewAdapter adapter, GridLayoutManager manager)
			{
				this.adapter = adapter;
				this.manager = manager;
			}

			public override int GetSpanSize(int position)
			{
				// SpanCount is read on each call, so the header follows later changes to the
				// column count.
				return adapter.IsHeader(position) ? manager.SpanCount : 1;
			}
		}

		private class SpaceItemsDecoration : RecyclerView.ItemDecoration
		{
			private readonly int columnSpacing;
			private readonly int rowSpacing;
			private readonly bool includeEdge;
			private readonly Thickness padding;
			private readonly int maxColumnsCount;

			public SpaceItemsDecoration(int columnSpacing, int rowSpacing, int maxColumnsCount = int.MaxValue, bool includeEdge = true, Thickness padding = default(Thickness))
			{
				this.columnSpacing = columnSpacing;
				this.rowSpacing = rowSpacing;
				this.includeEdge = includeEdge;
				this.padding = padding;
				this.maxColumnsCount = maxColumnsCount;
			}

			public override void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, RecyclerView.State state)
			{
				var adapter = (NativeGridViewAdapter) parent.GetAdapter();

				if (adapter.IsHeader(parent.GetChildLayoutPosition(view)))
				{
					// The header gets no offsets and spans edge to edge.
					outRect.Top = 0;
					outRect.Left = 0;
					outRect.Right = 0;
					outRect.Bottom = 0;
					return;
				}

				var position = adapter.GetRealPosition(parent.GetChildLayoutPosition(view));
				// With int.MaxValue (the horizontal case) the whole list is one row.
				var columnsCount = maxColumnsCount == int.MaxValue ? state.ItemCount : maxColumnsCount;

				var left = (int) padding.Left;
				var right = (int) padding.Right;
				var top = (int) padding.Top;
				var bottom = (int) padding.Bottom;

				// E.g. with 3 columns, position 4 has 4 % 3 = 1 and 5 % 3 = 2, so it is neither
				// first nor last in its row, and since 4 >= 3 it is not in the first row.
				var isFirstInRow = position % columnsCount == 0;
				var isLastInRow = (position + 1) % columnsCount == 0;
				var isFistRow = position < columnsCount;
				var isLastRow = position > adapter.Items.Count / maxColumnsCount * maxColumnsCount;

				// includeEdge is true when the element does not use padding; outer edges then get
				// a full spacing on top of the padding.
				if (includeEdge)
				{
					left += columnSpacing;
					right += columnSpacing;
					top += rowSpacing;
					bottom += rowSpacing;
				}

				// Inner edges get half a spacing each, so two neighbouring cells add up to one
				// full spacing.
				outRect.Left = isFirstInRow ? left : columnSpacing / 2;
				outRect.Right = isLastInRow ? right : columnSpacing / 2;
				outRect.Top = isFistRow ? top : rowSpacing / 2;
				outRect.Bottom = isLastRow ? bottom : rowSpacing / 2;
			}
		}

		private class PreCachedLinearLayoutManager : LinearLayoutManager
		{
			private readonly int extraSpace;

			public PreCachedLinearLayoutManager(Context context, int orientation, bool reverseLayout, int extraSpace = 0)
				: base(context, orientation, reverseLayout)
			{
				this.extraSpace = extraSpace;
			}

			protected override int GetExtraLayoutSpace(RecyclerView.State state)
			{
				// Zero falls back to the default extra space of LinearLayoutManager.
				return this.extraSpace == 0 ? base.GetExtraLayoutSpace(state) : this.extraSpace;
			}
		}
	}
}
