/*
 * A horizontal RecyclerView shelf of series covers. The Items setter passes a list to the adapter,
 * which follows INotifyCollectionChanged changes. The adapter binds each SeriesWidget into a
 * ShopSeriesCell and uses the series Id as its stable ID. A lock and a disposed flag stop items
 * from being assigned once disposal has started. The first cell created fixes the shelf's height.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Services;
using Math = System.Math;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using Xamarin.Forms;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Droid.Widgets.Shelves
{
	sealed class SeriesRecyclerView : ExtRecyclerView
	{
		readonly ShelfAdapter adapter;
		readonly int spacing;
		bool disposed;
		bool isHeightSet;
		/// <summary>
		/// This lock guards disposed, so that assigning Items and disposing do not interleave.
		/// </summary>
		readonly object locker = new object();

		public SeriesRecyclerView(Context context) : base(context)
		{
			spacing = Const.General.Spacing.ToPixels();
			adapter = new ShelfAdapter(this);

			// On phones the spacing goes on every side. Otherwise the Thickness has zero
			// horizontal and spacing vertical.
			AddItemDecoration(App.DeviceInfo.IsPhone
				? new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(spacing))
				: new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(0, spacing)));

			SetLayoutManager(new ShelfLayoutManager(context));
			SetItemAnimator(null);
			HasFixedSize = true;
			HorizontalScrollBarEnabled = true;
			VerticalScrollBarEnabled = false;

			SetAdapter(adapter);
		}

		public IList<IWidget> Items
		{
			get { return adapter.Items; }
			set
			{
				lock (locker)
				{
					if (disposed)
						return;
					adapter.Items = value;
				}
			}
		}

		class ShelfLayoutManager : LinearLayoutManager
		{
			readonly int extraSpace;

			public ShelfLayoutManager(Context context) : base(context, Horizontal, false)
			{
				extraSpace = Const.SubPage.Width.ToPixels();
			}

			protected override int GetExtraLayoutSpace(RecyclerView.State state)
			{
				// The layout lays out one sub-page width of cells beyond the visible area, so they
				// are ready before they scroll in. A zero width falls back to the default.
				return extraSpace == 0 ? base.GetExtraLayoutSpace(state) : extraSpace;
			}
		}

		class ShelfAdapter : ExtAdapter
		{
			readonly SeriesRecyclerView recyclerView;
			IList<IWidget> items = new List<IWidget>();

			public ShelfAdapter(SeriesRecyclerView recyclerView) : base(recyclerView)
			{
				this.recyclerView = recyclerView;
				HasStableIds = true;
			}

			public override int ItemCount => Items.Count;

			public IList<IWidget> Items
			{
				get { return items; }
				set
				{
					// The old list is unsubscribed first, so its later changes no longer reach
					// this adapter.
					var oldCollection = items as INotifyCollectionChanged;
					if (oldCollection != null)
						oldCollection.CollectionChanged -= OnCollectionChanged;
					// A null list becomes an empty one, so ItemCount and binding never meet null.
					items = value ?? new List<IWidget>();
					var newCollection = items as INotifyCollectionChanged;
					if (newCollection != null)
						newCollection.CollectionChanged += OnCollectionChanged;
					UpdateColection();
				}
			}

			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
			{
				var cellHolder = (CellHolder<IWidget>)holder;
				cellHolder.UpdateData(Items[position]);
			}

			protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
			{
				var cellView = recyclerView.CreateCellView();
				cellView.PopulateLayout();
				return new CellHolder<IWidget>(cellView);
			}

			public override long GetItemId(int position)
			{
				// Every item must be a SeriesWidget, because the cast throws otherwise.
				return ((SeriesWidget)Items[position]).Data.Id;
			}

			void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				NotifyChanged(e, 0);
			}

			void UpdateColection()
			{
				try
				{
					// A failure here is swallowed so that the data-changed notification below
					// still runs.
					recyclerView.SetItemViewCacheSize(ItemsCacheSize);
				}
				catch (Exception)
				{
				}
				NotifyChanged();
			}

			/// <summary>
			/// The cache size is the item count clamped to the range 5 to 30. For example, 2 items
			/// give 5, 12 give 12 and 50 give 30.
			/// </summary>
			int ItemsCacheSize => Math.Min(Math.Max(5, ItemCount), 30);
		}

		EvdaLor.Droid.Renderers.NativeCollections.ICellView<IWidget> CreateCellView()
		{
			var cellWidth = Const.SmallCover.CoverWidth.ToPixels();
			var cellHeight = (int)(cellWidth * Const.SmallCover.SeriesRatio);
			var result = new ShopSeriesCell(Context, cellWidth, cellHeight);
			result.LayoutParameters = new RecyclerView.LayoutParams(cellWidth, cellHeight);
			// The height is set only once, from the first cell: the cell height plus spacing above
			// and below.
			if (!isHeightSet)
			{
				isHeightSet = true;
				LayoutParameters.Height = cellHeight + 2 * spacing;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			lock (locker)
			{
				// Once this is set, a concurrent Items assignment either finishes first or returns
				// without touching the adapter.
				disposed = true;
			}
			base.Dispose(disposing);

		}
	}
}
