/*
 * Shows the user's library as a pull-to-refresh, two-column grid, with a NoContentView centred
 * over the renderer when there is nothing to show. LibraryAdapter maps positions to rows: an
 * optional recent shelf at the top, an optional loader, a header and series cells paired left and
 * right, then an optional visions shelf last. SpanSizeLookup and SpaceItemDecoration both ask the
 * adapter for the view type at a position, and use it to pick the row width and the spacing.
 * UpdateData copies the shelves and series from the view model under a lock and switches between
 * the list and the no-content view. Dispose takes the same lock and sets a flag, so updates that
 * come later are ignored.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Phone.PhoneLibraryPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.PhoneLibraryPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class PhoneLibraryPageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, LibraryViewModel>, IViewFactory, SwipeRefreshLayout.IOnRefreshListener
	{
		LibraryAdapter adapter;
		NoContentView noContentView;

		/// <summary>
		/// Compact left and right series cells are not matched by any branch here, so they fall
		/// through to LibrarySeriesCell.
		/// </summary>
		public View CreateView(int viewType)
		{
			if (viewType == LibraryAdapter.BubbleVisionsShelfId || viewType == LibraryAdapter.RecentlyShelfId)
				return new ShelfWigetView(Context, false);

			if (viewType == LibraryAdapter.LoaderId)
				return new ShowMoreWidget(Context, AppResources.Loading, AppResources.Loading, AppResources.Loading, AppResources.LoadingNoNetwork);

			if (viewType == LibraryAdapter.MySeriesExpandedId)
				return new LibraryExpandedSeriesCell(Context);

			if (viewType == LibraryAdapter.MySeriesNameId)
			{
				var view = new TextView(Context)
				{
					Text = AppResources.MySeries,
					Typeface = Themes.Bold,
					Gravity = GravityFlags.CenterVertical | GravityFlags.Left,
				};
				view.SetTextSize(ComplexUnitType.Dip, (float)Fonts.ExtraLargeFontSize);
				view.SetTextColor(Themes.GreyFontColor);
				// The header row is given Shelf.HeaderHeight, converted to pixels, as its minimum
				// height.
				view.SetMinimumHeight(Shelf.HeaderHeight.ToPixels());
				return view;
			}

			return new LibrarySeriesCell(Context);
		}

		protected override SwipeRefreshLayout CreateControl(Context context)
		{
			var recycler = new ExtRecyclerView(context);

			// The grid has two spans per row. SpanSizeLookup decides whether a row takes one or
			// both.
			var layoutManager = new GridLayoutManager(context, 2, (int)Orientation.Vertical, false);
			// The adapter must exist before the lookup and the decoration, because both read view
			// types from it.
			adapter = new LibraryAdapter(this, recycler);
			layoutManager.SetSpanSizeLookup(new SpanSizeLookup(adapter));

			recycler.SetLayoutManager(layoutManager);
			recycler.SetItemAnimator(null);
			recycler.HasFixedSize = true;
			recycler.HorizontalScrollBarEnabled = false;
			recycler.VerticalScrollBarEnabled = true;
			recycler.AddItemDecoration(new SpaceItemDecoration(General.Spacing.ToPixels(), adapter));
			recycler.SetAdapter(adapter);

			var swipe = new SwipeRefreshLayout(context);
			swipe.AddView(recycler, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			swipe.SetOnRefreshListener(this);
			return swipe;
		}

		/// <summary>
		/// If the command throws, the spinner is reset, but only when the renderer has not been
		/// disposed.
		/// </summary>
		public async void OnRefresh()
		{
			try
			{
				if (await ViewModel.RefreshCommand.ExecuteAsync(null))
				{
					Control.Refreshing = false;
				}
				else
				{
					Control.FakeRefresh(1000);
				}
			}
			catch (Exception e)
			{
				if (!disposed)
					Control.Refreshing = false;
			}
		}

		/// <summary>
		/// The no-content view is created only once, on the first call, and is added as a direct
		/// child of the renderer. It starts invisible so it stays hidden until UpdateData finds no
		/// content.
		/// </summary>
		protected override void OnViewModelChanged(LibraryViewModel oldValue, LibraryViewModel newValue)
		{
			if (noContentView == null)
			{
				noContentView = new NoContentView(Context) { Visibility = ViewStates.Invisible };
				AddView(noContentView);
			}
			// A null view model also clears the shop command on the no-content view.
			noContentView.GotoShopCommand = newValue?.GotoShopCommand;
			UpdateData(newValue);
		}

		protected override void OnViewModelPropertyChanged(LibraryViewModel viewModel, PropertyChangedEventArgs args)
		{
			UpdateData(viewModel);
		}

		/// <summary>
		/// The no-content view is measured with the renderer's own specs before the base measure.
		/// Exceptions from measuring it are swallowed.
		/// </summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			try
			{
				MeasureChild(noContentView, widthMeasureSpec, heightMeasureSpec);
			}
			catch (Exception)
			{
				// ignored
			}

			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			try
			{
				var width = r - l;
				var height = b - t;

				// The no-content view is centred by halving the spare space. For example, a width
				// of 1080 and a measured width of 600 give x = 240.
				var x = (width - noContentView.MeasuredWidth) / 2;
				var y = (height - noContentView.MeasuredHeight) / 2;

				noContentView.Layout(x, y, x + noContentView.MeasuredWidth, y + noContentView.MeasuredHeight);
			}
			catch (Exception e)
			{

			}

			base.OnLayout(changed, l, t, r, b);
		}

		readonly object locker = new object();
		bool disposed;

		/// <summary>
		/// Nothing is pushed until the view model reports CachedDataInited. Each adapter setter
		/// notifies the list only when the value differs.
		/// </summary>
		void UpdateData(LibraryViewModel viewModel)
		{
			lock (locker)
			{
				if (disposed) return;
				if (viewModel == null || !viewModel.CachedDataInited) return;
				adapter.RecentlyShelf = viewModel.RecentlyShelf;
				adapter.MySeries = viewModel.Series;
				adapter.VisionsShelf = viewModel.VisionShelf;

				// Invisible rather than Gone keeps each view's layout space while the other one is
				// shown.
				if (viewModel.HasContent)
				{
					Control.Visibility = ViewStates.Visible;
					noContentView.Visibility = ViewStates.Invisible;
				}
				else
				{
					Control.Visibility = ViewStates.Invisible;
					noContentView.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Setting MySeries to null makes the setter unsubscribe from the old list's change events
		/// and remove its rows.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock (locker)
			{
				if (!disposed)
				{
					disposed = true;

					try
					{
						Control.SetOnRefreshListener(null);
						adapter.MySeries = null;
					}
					catch (Exception e)
					{
						// ignored
					}
				}
			}

			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Compact left and right series cells take one of the two grid spans. Every other row spans
	/// the full width.
	/// </summary>
	class SpanSizeLookup : GridLayoutManager.SpanSizeLookup
	{
		readonly LibraryAdapter adapter;

		public SpanSizeLookup(LibraryAdapter adapter)
		{
			this.adapter = adapter;
		}

		public override int GetSpanSize(int position)
		{
			var type = adapter.GetItemViewType(position);
			return (type == LibraryAdapter.MySeriesCompactLeftId || type == LibraryAdapter.MySeriesCompactRightId) ? 1 : 2;
		}
	}

	/// <summary>
	/// Spacing 16 gives a left cell the offsets 16 left and 8 right, and a right cell 8 left and 16
	/// right. That leaves 16 at each outer edge and 8 + 8 = 16 between the two cells.
	/// </summary>
	class SpaceItemDecoration : RecyclerView.ItemDecoration
	{
		readonly LibraryAdapter adapter;
		readonly int spacing;

		public SpaceItemDecoration(int spacing, LibraryAdapter adapter)
		{
			this.adapter = adapter;
			this.spacing = spacing;
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			var position = parent.GetChildLayoutPosition(view);
			var type = adapter.GetItemViewType(position);

			if (type == LibraryAdapter.MySeriesCompactLeftId)
			{
				outRect.Left = spacing;
				outRect.Right = spacing / 2;
				outRect.Bottom = spacing;
			}
			else if (type == LibraryAdapter.MySeriesCompactRightId)
			{
				outRect.Left = spacing / 2;
				outRect.Right = spacing;
				outRect.Bottom = spacing;
			}
			else if (type == LibraryAdapter.LoaderId)
			{
				outRect.Top = spacing;
				outRect.Bottom = spacing;
			}
			else if (type == LibraryAdapter.MySeriesExpandedId)
			{
				outRect.Left = spacing;
				outRect.Right = spacing;
				outRect.Bottom = spacing;
			}
			else if (type == LibraryAdapter.MySeriesNameId)
			{
				outRect.Left = spacing;
				outRect.Right = spacing;
				outRect.Bottom = spacing;
			}
			else if (type == LibraryAdapter.RecentlyShelfId)
			{
				// The recent shelf gets only a bottom gap. The visions shelf gets no offsets at
				// all.
				outRect.Bottom = spacing;
			}
		}
	}

	class LibraryAdapter : ExtRecyclerView.ExtAdapter
	{
		/// <summary>
		/// These values serve both as view types and as the base for stable item ids.
		/// </summary>
		public const int LoaderId = 1;
		public const int RecentlyShelfId = 2;
		public const int MySeriesCompactLeftId = 3;
		public const int MySeriesCompactRightId = 4;
		public const int MySeriesExpandedId = 5;
		public const int MySeriesNameId = 6;
		public const int BubbleVisionsShelfId = 7;

		readonly IViewFactory viewFactory;

		EvdaLor.ViewModels.Widgets.ShelfWidget recentlyShelf;
		EvdaLor.ViewModels.Widgets.ShelfWidget visionsShelf;

		System.Collections.Generic.IList<EvdaLor.Services.IWidget> mySeries;
		EvdaLor.Utils.ILoader loader;

		class ViewHolder : RecyclerView.ViewHolder
		{
			public ViewHolder(View itemView) : base(itemView)
			{
			}

			public void UpdateData(object data)
			{
				var it = ItemView as ICellView;
				if (it == null) return;
				it.UpdateData(data);
			}
		}

		public LibraryAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(recycler)
		{
			this.viewFactory = viewFactory;
			HasStableIds = true;
		}

		/// <summary>
		/// A series row's id is type + 100 × series id, so a compact left cell (3) for series 7
		/// gets 703. Every other row type appears at most once, so its type alone is its id.
		/// </summary>
		public override long GetItemId(int position)
		{
			var type = GetItemViewType(position);

			if (type == MySeriesCompactLeftId ||
				type == MySeriesCompactRightId ||
				type == MySeriesExpandedId)
			{
				var series = (EvdaLor.ViewModels.Widgets.SeriesWidget)GetItem(type, position);
				return type + 100 * series.Data.Id;
			}

			return type;
		}

		public override int ItemCount
		{
			get
			{
				// Example: with 5 series (plus 1 header), a loader, a visions shelf and a recent
				// shelf, the count is 9. An empty or null series list adds no header.
				var seriesCount = (MySeries?.Count ?? 0);
				if (seriesCount > 0) seriesCount++; //Header
				if (Loader != null) seriesCount++;
				if (VisionsShelf != null) seriesCount++;
				if (RecentlyShelf != null) seriesCount++;
				return seriesCount;
			}
		}

		public EvdaLor.ViewModels.Widgets.ShelfWidget RecentlyShelf
		{
			get { return recentlyShelf; }
			set
			{
				// A new shelf is announced as a removal and then an addition at position 0, not as
				// a change.
				if (recentlyShelf == value) return;

				if (recentlyShelf != null)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, 0, 1);
				}

				recentlyShelf = value;

				if (recentlyShelf != null)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Add, 0, 1);
				}
			}
		}

		public EvdaLor.Utils.ILoader Loader
		{
			get { return loader; }
			set
			{
				if (loader == value) return;

				loader = value;

				// The loader sits directly after the recent shelf when that shelf is present.
				var offset = RecentlyShelf == null ? 0 : 1;
				if (loader == null)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, offset, 1);
				}
				else
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Add, offset, 1);
				}
			}
		}

		public System.Collections.Generic.IList<EvdaLor.Services.IWidget> MySeries
		{
			get { return mySeries; }
			set
			{
				if (Equals(mySeries, value)) return;

				// The series block starts after the recent shelf and the loader, when those are
				// present.
				var offset = RecentlyShelf == null ? 0 : 1;
				if (Loader != null)
					offset++;

				// The handler is detached from the old list before it is replaced, so the old
				// list's changes stop reaching the adapter.
				var collection = mySeries as System.Collections.Specialized.INotifyCollectionChanged;
				if (collection != null)
				{
					collection.CollectionChanged -= OnCollectionChanged;
				}

				if (mySeries != null && mySeries.Count > 0)
				{
					// Removing or adding the series block counts mySeries.Count + 1 rows to
					// include the header; an empty list has no rows.
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, offset, mySeries.Count + 1);
				}

				mySeries = value;

				collection = mySeries as System.Collections.Specialized.INotifyCollectionChanged;
				if (collection != null)
				{
					collection.CollectionChanged += OnCollectionChanged;
				}

				if (mySeries != null && mySeries.Count > 0)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Add, offset, mySeries.Count + 1);
				}
			}
		}

		public EvdaLor.ViewModels.Widgets.ShelfWidget VisionsShelf
		{
			get { return visionsShelf; }
			set
			{
				if ( visionsShelf == value) return;

				// ItemCount is read before the field changes, so on removal this is the shelf's
				// own last position; on adding the position is taken after the field changes.
				var position = ItemCount - 1;
				if (visionsShelf != null)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, position, 1);
				}

				visionsShelf = value;

				if (visionsShelf != null)
				{
					NotifyChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Add, ItemCount - 1, 1);
				}
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var vh = holder as ViewHolder;
			vh?.UpdateData(GetItem(holder.ItemViewType, position));
		}

		protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
		{
			var view = viewFactory.CreateView(viewType);
			var cellView = view as ICellView;
			cellView?.PopulateLayout();
			return new ViewHolder(view);
		}

		public override int GetItemViewType(int position)
		{
			// The checks run in this order: the recent shelf at 0, the visions shelf at the last
			// position, then the loader, then the header and series.
			if (position == 0 && RecentlyShelf != null)
			{
				return RecentlyShelfId;
			}

			if (VisionsShelf != null && position == ItemCount - 1)
			{
				return BubbleVisionsShelfId;
			}

			var offset = RecentlyShelf == null ? 0 : 1;

			// The post-increment runs only when Loader is set. With both the recent shelf and the
			// loader present, position 1 is the loader, position 2 maps to -1 (the header), and
			// position 3 maps to series 0.
			if (Loader != null && offset++ == position)
			{
				return LoaderId;
			}
			position -= offset; //series offset

			var realPosition = position - 1;
			if (realPosition == -1)
				return MySeriesNameId;

			// An odd last series sits alone in an expanded row. With 5 series, realPosition 4 is
			// even and 4 + 1 == 5, so it is expanded. With 4 series, realPosition 3 is odd, so it
			// is a compact right cell.
			if (realPosition % 2 == 0 && (realPosition + 1) == MySeries.Count)
				return MySeriesExpandedId;

			return realPosition % 2 == 0 ? MySeriesCompactLeftId : MySeriesCompactRightId;
		}

		/// <summary>
		/// For series rows, the recent shelf, the loader and the header are subtracted to get the
		/// list index.
		/// </summary>
		public object GetItem(int viewType, int position)
		{
			if (viewType == RecentlyShelfId)
			{
				return RecentlyShelf;
			}

			if (viewType == MySeriesExpandedId)
			{
				// The expanded row is always the last series, so its index does not depend on the
				// position.
				return MySeries[MySeries.Count - 1];
			}

			if (viewType == MySeriesNameId)
			{
				return null;
			}

			if (viewType == LoaderId)
			{
				return Loader;
			}

			if (viewType == BubbleVisionsShelfId)
			{
				return VisionsShelf;
			}

			if (RecentlyShelf != null) position--;
			if (Loader != null)	position--;
			return MySeries[position - 1];
		}

		void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// The first series row sits after the recent shelf, the loader and the header. With
			// all three present, list index 0 is row 3.
			var offset = RecentlyShelf == null ? 0 : 1;
			if (Loader != null)
				offset++;

			offset++; //Header

			// List changes are forwarded shifted by the rows above the first series.
			NotifyChanged(e, offset);
		}
	}
}
