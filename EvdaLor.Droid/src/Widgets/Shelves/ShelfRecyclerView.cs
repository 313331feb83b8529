/*
 * A horizontal shelf of single items that can snap. Its cell type depends on the shelf type and on
 * whether the item count calls for compact cells. SetShelf stores the shelf and pushes its type
 * and items to the adapter. The adapter maps each position to a view-type id and creates cells
 * through CreateCellView. When that call switches between compact and detail mode, it resizes the
 * view and changes the header padding, background, snapping and arrow overlay. The shared arrow
 * widget is shown only when there is more than one item.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Views.Widgets.Singles;
using Xamarin.Forms;
using Math = System.Math;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using PopularCompactView = EvdaLor.Droid.Widgets.SingleCells.PopularCompactView;

namespace EvdaLor.Droid.Widgets.Shelves
{
	sealed class ShelfRecyclerView : SnapRecyclerView
	{
		readonly ViewGroup header;
		readonly FrameLayout.LayoutParams arrowsParams;
		readonly ArrowsWiget arrowsWiget;
		readonly bool inSubpage;
		readonly ShelfAdapter adapter;
		readonly int spacing;
		ShelfWidget shelf;
		bool disposed;
		/// <summary>
		/// This stays null until the first cell is created, so the first creation always applies a
		/// mode.
		/// </summary>
		bool? lastCompact;
		readonly object locker = new object();

		public ShelfRecyclerView(Context context, ViewGroup header, FrameLayout.LayoutParams arrowsParams, ArrowsWiget arrowsWiget, bool inSubpage) : base(context)
		{
			this.header = header;
			this.arrowsParams = arrowsParams;
			this.arrowsWiget = arrowsWiget;
			this.inSubpage = inSubpage;
			spacing = Themes.Spacing;
			adapter = new ShelfAdapter(this);

			AddItemDecoration(App.DeviceInfo.IsPhone
				? new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(spacing))
				: new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(0, spacing)));

			SetLayoutManager(new ShelfLayoutManager(context));
			SetItemAnimator(null);
			HasFixedSize = true;
			HorizontalScrollBarEnabled = true;
			VerticalScrollBarEnabled = false;

			SetAdapter(adapter);
			SetClipChildren(false);
		}


		public void SetShelf(ShelfWidget shelfWidget)
		{
			shelf = shelfWidget;
			// ShelfType is set before Items because the Items setter notifies the view, and view
			// types read ShelfType.
			adapter.ShelfType = shelf.ShelfType;
			adapter.Items = shelfWidget.Wigets;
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
				return extraSpace == 0 ? base.GetExtraLayoutSpace(state) : extraSpace;
			}
		}

		class ShelfAdapter : ExtAdapter
		{
			/// <summary>
			/// The units digit selects the kind (0 simple, 1 popular, 2 friends). A tens digit of 1
			/// marks detail cells.
			/// </summary>
			public const int CompactSimpleId = 0;
			public const int CompactPopularId = 1;
			public const int CompactFriedsId = 2;
			public const int DetailsSimpleId = 10;
			public const int DetailsPopularId = 11;
			public const int DetailsFriedsId = 12;
			readonly ShelfRecyclerView recyclerView;
			IList<IWidget> items = new List<IWidget>();

			public ShelfAdapter(ShelfRecyclerView recyclerView) : base(recyclerView)
			{
				this.recyclerView = recyclerView;
				HasStableIds = true;
			}

			public override int ItemCount => Items.Count;

			public ShelfType ShelfType { get; set; }

			public IList<IWidget> Items
			{
				get { return items; }
				set
				{
					var oldCollection = items as INotifyCollectionChanged;
					if (oldCollection != null)
						oldCollection.CollectionChanged -= OnCollectionChanged;
					items = value ?? new List<IWidget>();
					var newCollection = items as INotifyCollectionChanged;
					if (newCollection != null)
						newCollection.CollectionChanged += OnCollectionChanged;
					UpdateColection();
				}
			}

			public bool IsCompactView(int viewType)
			{
				// Integer division maps 0–2 to 0, which is compact, and 10–12 to 1, which is
				// detail.
				return viewType / DetailsSimpleId == 0;
			}

			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
			{
				var cellHolder = (CellHolder)holder;
				cellHolder.UpdateData(Items[position]);
			}

			protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
			{
				var cellView = recyclerView.CreateCellView(viewType);
				cellView.PopulateLayout();
				return new CellHolder((Android.Views.View)cellView);
			}

			public override long GetItemId(int position)
			{
				// The item ID combines the view type with the data Id. For example, Id 7 with type
				// 11 gives 711, so the same item in another layout gets a different stable ID.
				return GetItemViewType(position) + 100 * ((SingleWidget)Items[position]).Data.Id;
			}

			public override int GetItemViewType(int position)
			{
				// Every position gets the same type, because the choice depends only on the total
				// count and the shelf type.
				var result = HelfHelper.IsCompactWidgets(Items.Count) ? CompactSimpleId : DetailsSimpleId;
				if (ShelfType == ShelfType.Friends)
					return result + 2;
				if (ShelfType == ShelfType.Popular)
					return result + 1;
				return result;
			}

			void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				NotifyChanged(e, 0);
				// Any change to the collection also scrolls back to the first item.
				recyclerView.ScrollToPosition(0);
			}

			void UpdateColection()
			{
				try
				{
					// The steps run in order, and an exception skips all the steps after it.
					NotifyChanged();
					recyclerView.SetItemViewCacheSize(ItemsCacheSize);
					// Invisible keeps the overlay's space while hiding it when there are one or no
					// items.
					recyclerView.arrowsWiget.Visibility = items.Count > 1 ? ViewStates.Visible : ViewStates.Invisible;
					recyclerView.ScrollToPosition(0);
				}
				catch (Exception)
				{
				}
			}

			int ItemsCacheSize => Math.Min(Math.Max(5, ItemCount), 30);
		}
		ICellView CreateCellView(int viewType)
		{
			var compact = adapter.IsCompactView(viewType);
			var cell = (BaseShelfSingleCell)CreateCellViewImpl(viewType);

			// Layout changes happen only when the mode flips. Later cells of the same mode leave
			// the settings alone.
			if (lastCompact != compact)
			{
				lastCompact = compact;
				// The height is the cell's total height plus spacing above and below.
				LayoutParameters.Height = cell.TotalHeight.ToPixels() + 2 * spacing;
				if (compact)
				{
					header.SetPadding(spacing, spacing, spacing, 0);
					SetBackgroundColor(Android.Graphics.Color.Transparent);
					SetSnapEnabled(false);
				}
				else
				{
					// Detail cells on phones get a white background and bottom padding on the
					// header. Otherwise the header gets no bottom padding.
					if (Const.General.IsPhone)
					{
						SetBackgroundColor(Themes.WhiteFontColor);
						header.SetPadding(spacing, spacing, spacing, spacing);
					}
					else
					{
						SetBackgroundColor(Android.Graphics.Color.Transparent);
						header.SetPadding(spacing, spacing, spacing, 0);
					}
					SetSnapEnabled(true);
				}
				// The arrow overlay is sized and offset to match the cover area, so the centred
				// arrows line up with the covers.
				arrowsParams.Height = cell.CoverHeight;
				arrowsParams.TopMargin = cell.CoverOffset;
			}
			return cell;
		}

		ICellView CreateCellViewImpl(int viewType)
		{
			if (viewType == ShelfAdapter.CompactFriedsId)
				return new FriendsCompactView(Context, HelfHelper.GetHeaderHeight(shelf.ShelfType));
			if (viewType == ShelfAdapter.CompactPopularId)
				return new PopularCompactView(Context, HelfHelper.GetHeaderHeight(shelf.ShelfType));
			if (viewType == ShelfAdapter.CompactSimpleId)
				return new SimpleCompactView(Context);
			if (viewType == ShelfAdapter.DetailsPopularId)
				return new PopularDatailsView(Context, HelfHelper.GetHeaderHeight(shelf.ShelfType), inSubpage);
			if (viewType == ShelfAdapter.DetailsFriedsId)
				return new FriendsDetailsView(Context, HelfHelper.GetHeaderHeight(shelf.ShelfType), inSubpage);
			if (viewType == ShelfAdapter.DetailsSimpleId)
				return new SimpleDatailsView(Context, inSubpage);
			// Any other view type throws.
			throw new ArgumentOutOfRangeException(nameof(viewType));
		}

		protected override void Dispose(bool disposing)
		{
			lock (locker)
			{
				disposed = true;
			}
			if (disposing)
				adapter.Items = null;
			base.Dispose(disposing);
		}
	}
}
