/*
 * Builds a vertical shelf: a header with a title and a "show all" button, above a horizontally
 * scrolling recycler whose items are columns of two series covers, with an arrows widget drawn
 * over it. UpdateData wraps the incoming series shelf in a grouper of two and hands it to the
 * recycler, whose adapter listens to the grouped list's change events when it raises them and
 * forwards them as notifications. The recycler creates its own cells, and the first cell created
 * fixes the recycler's height. Disposing the recycler sets a flag under a lock, so later item
 * assignments are dropped.
 */
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using FFImageLoading.Extensions;
using FFImageLoading.Forms.Droid;
using Xamarin.Forms;
using ExtRecyclerView = EvdaLor.Droid.Controls.ExtRecyclerView;
using View = Android.Views.View;
using static Android.Views.ViewGroup.LayoutParams;

namespace EvdaLor.Droid.Widgets.Shelves
{
	/// <summary>
	/// Shelf of series shown as columns of two covers stacked one above the other, with a "show
	/// all" header.
	/// </summary>
	internal sealed class TwoRowsSeriesShelfView : LinearLayout, ICellView
	{
		public TwoRowsSeriesShelfView(Context context, ICommand navigateToSeriesPageCommand)
			: base(context)
		{
			shelfView = new TwoRowsSeriesRecyclerView(context);
			headerView = new FrameLayout(context);
			titleView = new TextView(Context) {Typeface = Themes.Bold, Text = AppResources.SeriesBubble};
			showAllView = new WithArrowButton(Context) {Text = AppResources.ShowAll, Command = navigateToSeriesPageCommand};
			shelfArea = new FrameLayout(context);
			titleView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.ExtraLargeFontSize);
			titleView.SetTextColor(Themes.GreyFontColor);
			Orientation = Orientation.Vertical;
		}

		public void PopulateLayout()
		{
			// On tablets the shelf gets a border and horizontal margins; phones get neither.
			if (!App.DeviceInfo.IsPhone)
			{
				SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor,
					Themes.ReviewBackColor, 1.DpToPixels()));
				shelfView.LayoutParameters = new FrameLayout.LayoutParams(MatchParent, MatchParent, GravityFlags.Fill)
				                             {
					                             LeftMargin = Themes.Spacing,
												 RightMargin = Themes.Spacing
				                             };
			}
			headerView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
			headerView.AddView(titleView, new FrameLayout.LayoutParams(MatchParent, WrapContent)
			                              {
				                              Gravity = GravityFlags.CenterVertical | GravityFlags.Left
			                              });
			headerView.AddView(showAllView);
			// The header height is fixed at HeaderHeight plus one spacing, which leaves room for
			// the top padding set above.
			AddView(headerView, new FrameLayout.LayoutParams(MatchParent, Shelf.HeaderHeight.ToPixels() + Themes.Spacing));
			shelfArea.AddView(shelfView);
			// Added after the recycler so it draws over it; no reference is kept, so this view
			// never changes its visibility.
			shelfArea.AddView(new ArrowsWiget(Context));
			AddView(shelfArea, MatchParent, WrapContent);
		}

		public void UpdateData(object data)
		{
			// Data of any other type gives null, which is passed to the grouper as it is.
			var colletion = data as SeriesShelf;
			// Groups the series into columns of 2, one column per recycler item.
			var collectionAdapter = new CollectionGroupper<Services.IWidget>(2);
			collectionAdapter.SetCollection(colletion);
			// Each call builds a new grouper, so the adapter drops its handler on the previous one
			// and refreshes.
			shelfView.Items = collectionAdapter;
		}

		private sealed class TwoRowsSeriesRecyclerView : ExtRecyclerView
		{
			public TwoRowsSeriesRecyclerView(Context context)
				: base(context)
			{
				spacing = General.Spacing.ToPixels();
				adapter = new ShelfAdapter(this);

				// Phones get spacing on every side of each column; tablets get only top and bottom
				// spacing, because PopulateLayout gives the recycler itself left and right
				// margins.
				AddItemDecoration(App.DeviceInfo.IsPhone
					? new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(spacing))
					: new SpaceItemsDecoration(spacing, 0, int.MaxValue, new Thickness(0, spacing)));
				// Orientation 0 is horizontal, and the layout is not reversed.
				SetLayoutManager(new ShelfLayoutManager(context));
				// отключаем анимацию при всех обновлениях данных
				SetItemAnimator(null);
				// With a fixed size, adapter changes do not remeasure the recycler, so its height
				// comes only from CreateCellView.
				HasFixedSize = true;
				HorizontalScrollBarEnabled = true;
				VerticalScrollBarEnabled = false;
				SetAdapter(adapter);
			}

			public System.Collections.Generic.IList<object> Items
			{
				get
				{
					return adapter.Items;
				}
				set
				{
					// Setting items after dispose is ignored; the lock keeps this from racing with
					// Dispose on another thread.
					lock (locker)
					{
						if (disposed)
						{
							return;
						}
						adapter.Items = value;
					}
				}
			}

			protected override void Dispose(bool disposing)
			{
				lock (locker)
				{
					// The flag is set under the same lock as the Items setter, so an assignment
					// either finishes before disposal or is skipped.
					disposed = true;
				}
				base.Dispose(disposing);
			}

			private View CreateCellView()
			{
				var width = SmallCover.SeriesCoverWidth.ToPixels();
				// The height is truncated to whole pixels; for example, a width of 100 and a ratio
				// of 1.5 give 150, and a column of 2*150 plus one spacing.
				var height = (int) (width*SmallCover.SeriesRatio);
				// A column holds two covers with one spacing gap between them.
				var itemHeight = 2*height + Themes.Spacing;
				var cell = new ShopDoubleSeriesCell(Context, width, height, Themes.Spacing)
				{
					LayoutParameters = new LayoutParams(width, itemHeight)
				};
				if (!isHeightSet)
				{
					isHeightSet = true;
					// Every column has the same size, so the first cell sets the recycler height:
					// the column height plus the top and bottom decoration spacing, which is
					// present on both phones and tablets.
					LayoutParameters.Height = itemHeight + 2*spacing;
				}
				return cell;
			}

			private class ShelfLayoutManager : LinearLayoutManager
			{
				public ShelfLayoutManager(Context context) : base(context, 0, false)
				{
					// Lays out one subpage width beyond the visible area; a width of 0 falls back
					// to the default.
					extraSpace = SubPage.Width.ToPixels();
				}

				protected override int GetExtraLayoutSpace(RecyclerView.State state)
				{
					return extraSpace == 0 ? base.GetExtraLayoutSpace(state) : extraSpace;
				}

				private readonly int extraSpace;
			}

			private class ShelfAdapter : ExtAdapter
			{
				public ShelfAdapter(TwoRowsSeriesRecyclerView recyclerView) : base(recyclerView)
				{
					this.recyclerView = recyclerView;
					HasStableIds = true;
				}

				public override int ItemCount
				{
					get { return Items.Count; }
				}

				public System.Collections.Generic.IList<object> Items
				{
					get
					{
						return items;
					}
					set
					{
						// Only lists that raise change events are observed; a plain list is
						// refreshed only when it is assigned.
						if (items is System.Collections.Specialized.INotifyCollectionChanged notifyCollection)
						{
							notifyCollection.CollectionChanged -= OnCollectionChanged;
						}
						// Null becomes an empty list, so ItemCount and Items[position] never read
						// null.
						items = value ?? new System.Collections.Generic.List<object>();
						if (items is System.Collections.Specialized.INotifyCollectionChanged notifyCollection2)
						{
							notifyCollection2.CollectionChanged += OnCollectionChanged;
						}
						UpdateColection();
					}
				}

				public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
				{
					var bindingHolder = (CellHolder) holder;
					bindingHolder.UpdateData(Items[position]);
				}

				protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
				{
					// PopulateLayout runs only when the created view is also an ICellView.
					var view = recyclerView.CreateCellView();
					(view as ICellView)?.PopulateLayout();
					return new CellHolder(view);
				}

				public override long GetItemId(int position)
				{
					// Combines the ids of both series in a column: first + 1000000 × second. For
					// example, ids 12 and 7 give 7000012. Ids stay distinct only while the first
					// id is below 1000000.
					var group = (CollectionGroupper<Services.IWidget>.ItemsRow) Items[position];
					long id = 0;
					// An empty column gets id 0, and a column with one series, such as the last of
					// an odd count, gets just that series id.
					if (group.Count > 0)
					{
						id += ((ViewModels.Widgets.Widget<DataModel.Series>) group[0]).Data.Id;
					}
					if (group.Count > 1)
					{
						id += 1000000 * ((ViewModels.Widgets.Widget<DataModel.Series>) group[1]).Data.Id;
					}
					return id;
				}

				private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
				{
					// Forwards the grouper's own change arguments, so changes to individual
					// columns reach the recycler rather than a full reload.
					NotifyChanged(e);
				}

				private void UpdateColection()
				{
					try
					{
						// Caches roughly one view per column, kept between 5 and 30. For example,
						// 3 columns give 5 and 50 columns give 30. Any exception here is ignored
						// so the notify below still runs.
						recyclerView.SetItemViewCacheSize(ItemsCacheSize);
					}
					catch (System.Exception)
					{
					}
					// Runs after the cache size is updated, so the new size applies to the list
					// being announced.
					NotifyChanged();
				}

				private int ItemsCacheSize
				{
					get
					{
						// ItemCount is the number of columns, not of series.
						return System.Math.Min(System.Math.Max(5, ItemCount), 30);
					}
				}

				private readonly TwoRowsSeriesRecyclerView recyclerView;
				private System.Collections.Generic.IList<object> items = new System.Collections.Generic.List<object>();
			}

			private bool disposed;
			private readonly ShelfAdapter adapter;
			private readonly int spacing;
			private bool isHeightSet;
			private readonly object locker = new object();
		}

		private readonly TwoRowsSeriesRecyclerView shelfView;
		private readonly FrameLayout headerView;
		private readonly WithArrowButton showAllView;
		private readonly TextView titleView;
		private readonly FrameLayout shelfArea;
	}
}
