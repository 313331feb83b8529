/*
 * Renders the phone shop page as a vertical RecyclerView wrapped in a SwipeRefreshLayout, and is
 * registered as the Xamarin.Forms renderer for PhoneShopPageContent. CreateControl builds the list
 * and its adapter. View-model changes then flow through UpdateData into the adapter's section
 * properties. The adapter lays sections out in a fixed order: featured, new shelf, series, loader,
 * vision shelf, then the recommended shelves. It asks the renderer, as its IViewFactory, for each
 * cell view. Dispose and UpdateData share a lock and a disposed flag, so no data reaches the
 * adapter after disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Phone.PhoneShopPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.PhoneShopPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	/// <summary>
	/// Acts as its own view factory for the adapter and as the pull-to-refresh listener of its
	/// control.
	/// </summary>
	class PhoneShopPageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, ShopViewModel>, IViewFactory, SwipeRefreshLayout.IOnRefreshListener
	{
		/// <summary>
		/// Serializes UpdateData against Dispose so the disposed check and the adapter writes
		/// happen as one step.
		/// </summary>
		private readonly object locker = new object();
		private ShopPageAdapter adapter;
		private bool disposed;

		/// <summary>
		/// Called from the adapter's OnCreateViewHolder; NewShelfId, VisionShelfId and OtherShelfId
		/// all fall to the default plain shelf view.
		/// </summary>
		public View CreateView(int viewType)
		{
			switch (viewType)
			{
				case ShopPageAdapter.FeaturedId:
					return new FeaturedWigetView(Context);				
				case ShopPageAdapter.BubbleSeriesId:
					// Reads ViewModel when the cell is created, so the series shelf holds the
					// command of the view model current at that moment.
					return new SeriesShelfView(Context, ViewModel.NavigateToBubbleSeriesCommand);
				case ShopPageAdapter.LoaderId:
					return new ShowMoreWidget(Context, AppResources.Loading, AppResources.Loading, AppResources.Loading, AppResources.LoadingNoNetwork);
				default:
					return new ShelfWigetView(Context, false);
			}
		}

		protected override SwipeRefreshLayout CreateControl(Context context)
		{
			var recycler = new ExtRecyclerView(context);
			// Kept in a field so UpdateData can push sections into it later.
			this.adapter = new ShopPageAdapter(this, recycler);
			recycler.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));
			// With no item animator, the add, remove and replace notifications from the adapter
			// apply without animation.
			recycler.SetItemAnimator(null);
			recycler.HasFixedSize = true;
			recycler.HorizontalScrollBarEnabled = false;
			recycler.VerticalScrollBarEnabled = true;
			recycler.AddItemDecoration(new VerticalSpacingItemsDecoration(General.Spacing.ToPixels()));
			recycler.SetAdapter(this.adapter);
			// Keeps up to ten off-screen item views bound, so scrolling back to them needs no
			// rebind.
			recycler.SetItemViewCacheSize(10);

			var swipe = new SwipeRefreshLayout(context);
			swipe.AddView(recycler, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			swipe.SetOnRefreshListener(this);
			
			return swipe;
		}

		/// <summary>
		/// Exceptions must be caught here, because nothing awaits an async void method. On success
		/// the spinner stops; otherwise FakeRefresh is called. The catch checks disposed because
		/// Control may already be torn down.
		/// </summary>
		public async void OnRefresh()
		{
			try
			{
				bool success = await ViewModel.RefreshCommand.ExecuteAsync();

				if (success)
				{
					Control.Refreshing = false;
				}
				else
				{
					Control.FakeRefresh();
				}
			}
			catch (Exception)
			{
				if (!disposed)
					Control.Refreshing = false;
			}
		}

		protected override void OnViewModelChanged(ShopViewModel oldValue, ShopViewModel newValue)
		{
			UpdateData(newValue);
		}

		/// <summary>
		/// Any property change re-pushes every section; adapter setters that get the same reference
		/// return early, so those sections send no notification.
		/// </summary>
		protected override void OnViewModelPropertyChanged(ShopViewModel viewModel, PropertyChangedEventArgs args)
		{
			UpdateData(viewModel);
		}

		/// <summary>
		/// Returns early until cached data is ready. Setting Featured first matters, because each
		/// later setter computes its index from the sections set before it.
		/// </summary>
		private void UpdateData(ShopViewModel viewModel)
		{
			lock (this.locker)
			{
				if (this.disposed)
					return;

				if (!viewModel.CachedDataInited)
					return;

				this.adapter.Featured = viewModel.Featured;
				this.adapter.NewShelf = viewModel.NovelsShelf;
				// An empty series list becomes null, which hides the section, because ItemCount
				// only counts non-null sections.
				this.adapter.BubbleSeries = viewModel.Series?.Count > 0 ? viewModel.Series : null;
				this.adapter.VisionShelf = viewModel.VisionShelf;
				// ToList builds a new list on every call, so the Shelves setter never sees the
				// same reference. It removes and re-adds the whole shelf range each time. A null
				// source becomes an empty list there.
				this.adapter.Shelves = viewModel.WigetsRecomendation?.Cast<ShelfWidget>().ToList();
			}
		}

		/// <summary>
		/// Marks the renderer disposed under the lock so a pending UpdateData or a failing
		/// OnRefresh does not touch the control afterwards. Errors while detaching the listener are
		/// ignored.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock (this.locker)
			{
				if (!this.disposed)
				{
					try
					{
						this.Control.SetOnRefreshListener(null);
					}
					catch (Exception)
					{
					}
				}
				this.disposed = true;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each optional section takes one row when non-null. A section's position is the count of
		/// non-null sections before it.
		/// </summary>
		private class ShopPageAdapter : ExtRecyclerView.ExtAdapter
		{
			/// <summary>
			/// These constants serve both as view types and as stable item IDs for the single
			/// sections.
			/// </summary>
			public const int FeaturedId = 1;
			public const int NewShelfId = 2;
			public const int BubbleSeriesId = 3;
			public const int OtherShelfId = 4;
			public const int LoaderId = 5;
			public const int VisionShelfId = 6;


			private readonly IViewFactory viewFactory;
			private FeaturedWidget featured;
			private ShelfWidget newShelf;
			private EvdaLor.ViewModels.Widgets.ShelfWidget visionShelf;
			private IList<IWidget> bubbleSeries;
			private ILoader loader;
			private IList<EvdaLor.ViewModels.Widgets.ShelfWidget> shelves;
		
			public ShopPageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(recycler)
			{
				this.viewFactory = viewFactory;
				// Stable IDs make GetItemId responsible for giving each row a consistent identity
				// across notifications.
				HasStableIds = true;
			}

			/// <summary>
			/// Single sections use their type as ID. A recommended shelf with Id 7 gets 4 + 100*7 =
			/// 704.
			/// </summary>
			public override long GetItemId(int position)
			{
				var type = GetItemViewType(position);
				var item = GetItem(type, position);

				if (type == OtherShelfId)
				{
					return type + 100*((EvdaLor.ViewModels.Widgets.ShelfWidget) item).Id;
				}

				return type;
			}

			public override int ItemCount
			{
				get
				{
					int count = Shelves?.Count ?? 0;
					if (Featured != null) count++;
					if (NewShelf != null) count++;
					if (BubbleSeries != null) count++;
					if (Loader != null) count++;
					if (VisionShelf != null) count++;
					return count;
				}
			}

			public FeaturedWidget Featured
			{
				get { return this.featured; }
				// Featured is always row 0: null to value notifies Add, value to null notifies
				// Remove, value to value notifies Replace.
				set
				{
					if (this.featured == value)
						return;

					if (this.featured == null)
					{
						this.featured = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, 0);
					}
					else
					{
						this.featured = value;
						NotifyChanged(this.featured == null 
							? NotifyCollectionChangedAction.Remove 
							: NotifyCollectionChangedAction.Replace, 0);
					}
				}
			}

			public ShelfWidget NewShelf
			{
				get { return this.newShelf; }
				set
				{
					if (this.newShelf == value)
						return;

					// Row of this section: 1 if Featured is present, else 0.
					var index = (this.Featured != null ? 1 : 0);

					if (this.newShelf == null)
					{
						this.newShelf = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, index);
					}
					else
					{
						this.newShelf = value;
						NotifyChanged(this.newShelf == null 
							? NotifyCollectionChangedAction.Remove 
							: NotifyCollectionChangedAction.Replace, index);
					}
				}
			}

			public IList<IWidget> BubbleSeries
			{
				get { return this.bubbleSeries; }
				set
				{
					// Uses Equals, not the == operator, so the comparison goes through the list's
					// own Equals.
					if (Equals(this.bubbleSeries, value))
						return;

					var index = (this.Featured != null ? 1 : 0);
					if (this.NewShelf != null)
						index++;

					if (this.bubbleSeries == null)
					{
						this.bubbleSeries = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, index);
					}
					else
					{
						this.bubbleSeries = value;
						NotifyChanged(this.bubbleSeries == null
							? NotifyCollectionChangedAction.Remove
							: NotifyCollectionChangedAction.Replace, index);
					}
				}
			}

			public ILoader Loader
			{
				get { return this.loader; }
				set
				{
					// Notifies Add whenever the new loader is non-null and Remove when it is null,
					// at the row after featured, new shelf and series.
					if (this.loader == value)
						return;

					this.loader = value;

					var index = (this.Featured != null ? 1 : 0);
					if (this.NewShelf != null)
						index++;
					if (this.BubbleSeries != null)
						index++;

					this.NotifyChanged(this.loader == null
						? NotifyCollectionChangedAction.Remove
						: NotifyCollectionChangedAction.Add, index);
				}
			}

			public EvdaLor.ViewModels.Widgets.ShelfWidget VisionShelf
			{
				get { return this.visionShelf; }
				set
				{
					if (value == visionShelf)
						return;
					this.visionShelf = value;

					var index = (this.Featured != null ? 1 : 0);
					if (this.NewShelf != null)
						index++;
					if (this.BubbleSeries != null)
						index++;
					if (this.Loader != null)
						index++;

					NotifyChanged(visionShelf == null
						? NotifyCollectionChangedAction.Remove
						: NotifyCollectionChangedAction.Add, index);
				}
			}

			public IList<EvdaLor.ViewModels.Widgets.ShelfWidget> Shelves
			{
				get { return this.shelves; }
				// Unsubscribes from the old list, notifies removal of its whole range, stores the
				// new list (null becomes empty), subscribes if it is observable, then notifies the
				// added range. Example: with Featured and NewShelf set and 3 old shelves, removal
				// starts at row 2 with count 3.
				set
				{
					if (this.shelves == value)
						return;

					var collection = this.shelves as INotifyCollectionChanged;
					if (collection != null)
					{
						collection.CollectionChanged -= OnCollectionChanged;
					}

					if (this.shelves != null)
					{
						this.NotifyChanged(NotifyCollectionChangedAction.Remove, GetFirstShelfIndex(),
							this.shelves.Count);
					}

					this.shelves = value ?? new List<EvdaLor.ViewModels.Widgets.ShelfWidget>();

					collection = this.shelves as INotifyCollectionChanged;
					if (collection != null)
					{
						collection.CollectionChanged += OnCollectionChanged;
					}

					if (this.shelves != null)
					{
						this.NotifyChanged(NotifyCollectionChangedAction.Add, GetFirstShelfIndex(),
							this.shelves.Count);
					}
				}
			}

			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
			{
				var viewHolder = holder as ViewHolder;
				// Uses the holder's recorded view type instead of recomputing it from the
				// position.
				viewHolder?.UpdateData(this.GetItem(holder.ItemViewType, position));
			}

			protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
			{
				// The factory is the renderer, which picks the widget class by view type.
				var view = viewFactory.CreateView(viewType);

				var cell = view as ICellView;
				// Cells get their layout built once here; binding later only calls UpdateData.
				cell?.PopulateLayout();

				return new ViewHolder(view);
			}

			public override int GetItemViewType(int position)
			{
				// Checks run in section order; a position that matches none belongs to the
				// recommended shelves.
				if (this.IsFeatured(position))
					return FeaturedId;
				if (this.IsNewShelf(position))
					return NewShelfId;

				if (this.IsSeriesShelf(position))
					return BubbleSeriesId;

				if (this.IsLoader(position))
					return LoaderId;

				if (this.IsVisionsShelf(position))
					return VisionShelfId;

				return OtherShelfId;
			}

			public object GetItem(int viewType, int position)
			{
				switch (viewType)
				{
					case FeaturedId:
						return Featured;
					case NewShelfId:
						return NewShelf;
					case BubbleSeriesId:
						return BubbleSeries;
					case LoaderId:
						return Loader;
					case VisionShelfId:
						return VisionShelf;
					default:
						// Maps the list position to an index in Shelves by skipping the rows taken
						// by present sections.
						return Shelves[GetShelfIndex(position)];
				}
			}
		
			private bool IsFeatured(int position)
			{
				return position == 0 && Featured != null;
			}

			private bool IsNewShelf(int position)
			{
				var p = position;
				if (Featured != null)
					p--;
				return p == 0 && NewShelf != null;
			}

			private bool IsSeriesShelf(int position)
			{
				var p = position;
				if (Featured != null)
					p--;
				if (NewShelf != null)
					p--;

				return p == 0 && BubbleSeries != null;
			}

			private bool IsLoader(int position)
			{
				var p = position;
				if (Featured != null)
					p--;
				if (NewShelf != null)
					p--;
				if (BubbleSeries != null)
					p--;
				return p == 0 && Loader != null;
			}

			private bool IsVisionsShelf(int position)
			{
				var p = position;
				if (Featured != null)
					p--;
				if (NewShelf != null)
					p--;
				if (BubbleSeries != null)
					p--;
				if (Loader != null)
					p--;
				return p == 0 && VisionShelf != null;
			}

			private int GetShelfIndex(int position)
			{
				// Example: with all five single sections present, position 5 gives shelf index 0.
				var pos = position;
				if (Featured != null)
					pos--;
				if (NewShelf != null)
					pos--;
				if (BubbleSeries != null)
					pos--;
				if (Loader != null)
					pos--;
				if (VisionShelf != null)
					pos--;

				return pos;
			}

			private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				// Forwards the observable list's own change, offset by the rows that come before
				// the shelves.
				NotifyChanged(e, GetFirstShelfIndex());
			}

			private int GetFirstShelfIndex()
			{
				var index = 0;
				if (Featured != null)
					index++;
				if (NewShelf != null)
					index++;
				if (BubbleSeries != null)
					index++;
				if (Loader != null)
					index++;
				if (VisionShelf != null)
					index++;
				return index;
			}

			class ViewHolder : RecyclerView.ViewHolder
			{
				public ViewHolder(View itemView) : base(itemView)
				{
				}

				public void UpdateData(object data)
				{
					// Views that do not implement ICellView are left as created.
					var cell = this.ItemView as ICellView;
					if (cell == null)
						return;

					cell.UpdateData(data);
				}
			}
		}
	}
}
