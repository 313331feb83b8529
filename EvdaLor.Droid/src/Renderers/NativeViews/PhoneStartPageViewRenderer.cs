/*
 * Shows the phone start page as a pull-to-refresh vertical list. The renderer wraps an
 * ExtRecyclerView in a SwipeRefreshLayout and acts as the view factory for StartPageAdapter, which
 * maps adapter positions to fixed widget rows followed by the news-and-actions feed. Whenever the
 * view model or one of its properties changes, UpdateData pushes the featured, reading-now, game
 * and loader widgets and the feed collection into the adapter. Each adapter setter reports an add,
 * replace or remove at the row's computed position. UpdateData and Dispose share a lock and the
 * disposed flag, so no data reaches the adapter after teardown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

using Android.Content;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.FriendActions;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Views.Widgets;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Phone.PhoneStartPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.PhoneStartPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class PhoneStartPageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, StartViewModel>, IViewFactory, SwipeRefreshLayout.IOnRefreshListener
	{
		private StartPageAdapter adapter;
		private bool disposed;

		/// <summary>
		/// Called by StartPageAdapter.OnCreateViewHolder with a type from GetItemViewType, so every
		/// id that method can return needs a case here. Unknown ids throw NotImplementedException.
		/// </summary>
		public View CreateView(int viewType)
		{
			switch (viewType) {
				case StartPageAdapter.FeaturedId:
					return new FeaturedWigetView(Context);
				case StartPageAdapter.GameWigetId:
					return CreateByFormsView(new GameWidgetView());
				case StartPageAdapter.ReadingNowId:
					return new ShelfWigetView(Context);
				case StartPageAdapter.AttacherId:
					return new AttachSocialLoginView(Context);
				case StartPageAdapter.NewId:
					// News rows with and without a cover image share one widget class; the last
					// argument selects the image layout, matching NewId and NewNoImageId in
					// GetNewsId.
					return new NewsWidget(Context, ViewModel.NavigateToDetailsCommand, ViewModel.LikeNewsCommand, true);
				case StartPageAdapter.NewNoImageId:
					return new NewsWidget(Context, ViewModel.NavigateToDetailsCommand, ViewModel.LikeNewsCommand, false);
				case StartPageAdapter.UserActionSingleId:
					return new SingleDetailsFriendAction(Context, ViewModel.NavigateToProfileCommand);
				case StartPageAdapter.UserActionSeriesId:
					return new SeriesDetailsFriedAction(Context, ViewModel.NavigateToProfileCommand, ViewModel.NavigateToActionAffectedItemCommand);
				case StartPageAdapter.UserActionNewsId:
					return new NewsDetailsFriendAction(Context, ViewModel.NavigateToProfileCommand, ViewModel.NavigateToActionAffectedItemCommand);
				case StartPageAdapter.UserActionId:
					return new FriendActionHeader(Context, ViewModel.NavigateToProfileCommand);
				case StartPageAdapter.ShowMoreId:
					return new ShowMoreWidget(Context, AppResources.Loading, AppResources.LoadingNoMoreNews, AppResources.LoadingNoMoreNews, AppResources.LoadingNoNetwork);
				case StartPageAdapter.LayoutLoaderId:
					// Used for the adapter's Loader row, which shows the loading text for every
					// state except no network.
					return new ShowMoreWidget(Context, AppResources.Loading, AppResources.Loading, AppResources.Loading, AppResources.LoadingNoNetwork);
				case StartPageAdapter.UserActionPageCommentId:
					return new PageCommentDetailsFriendAction(Context, ViewModel.NavigateToProfileCommand);
				default:
					throw new NotImplementedException();
			}
		}

		protected override SwipeRefreshLayout CreateControl(Context context)
		{
			var recyclerView = new ExtRecyclerView(context);
			// The adapter must exist before any view-model data arrives, because UpdateData writes
			// to it without a null check.
			adapter = new StartPageAdapter(this, recyclerView);
			recyclerView.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));
			// With no item animator, the many add, replace and remove notifications from the
			// adapter setters apply immediately instead of being animated.
			recyclerView.SetItemAnimator(null);
			recyclerView.HasFixedSize = true;
			recyclerView.HorizontalScrollBarEnabled = false;
			recyclerView.VerticalScrollBarEnabled = true;
			recyclerView.AddItemDecoration(new VerticalSpacingItemsDecoration(General.Spacing.ToPixels()));
			recyclerView.SetAdapter(adapter);
			recyclerView.SetClipChildren(false);

			SwipeRefreshLayout swipeLayout = new SwipeRefreshLayout(context);
			swipeLayout.AddView(recyclerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			swipeLayout.SetOnRefreshListener(this);

			return swipeLayout;
		}

		/// <summary>
		/// Runs as async void from the swipe gesture. A true result stops the spinner; any other
		/// result goes to FakeRefresh instead. If the command throws, the spinner is stopped only
		/// while the renderer is not yet disposed.
		/// </summary>
		public async void OnRefresh()
		{
			try {
				var result = await ViewModel.RefreshCommand.ExecuteAsync();
				if (result)
					Control.Refreshing = false;
				else
					Control.FakeRefresh();
			} catch (Exception) {
				if (!disposed)
					Control.Refreshing = false;
			}
		}

		protected override void OnViewModelChanged(StartViewModel oldValue, StartViewModel newValue)
		{
			UpdateData(newValue);
		}

		/// <summary>
		/// Every property change pushes all values again. The adapter setters return early when a
		/// reference has not changed, so only changed rows send notifications.
		/// </summary>
		protected override void OnViewModelPropertyChanged(StartViewModel viewModel, PropertyChangedEventArgs args)
		{
			UpdateData(viewModel);
		}

		private void UpdateData(StartViewModel viewModel)
		{
			// Shares the lock with Dispose so that data is never written into an adapter that is
			// being torn down.
			lock (locker) {
				if (disposed)
					return;

				adapter.Featured = viewModel.Featured;
				adapter.ReadingNow = viewModel.ReadingNow;
				adapter.GameWiget = viewModel.GameWidget;
				adapter.Loader = viewModel.Loader;
				// The feed's NewsProvider.Collection is handed over as is; the adapter subscribes
				// to it if it raises collection-change events.
				adapter.NewsAndActions = viewModel.NewsProvider.Collection;
			}
		}

		private readonly object locker = new object();

		/// <summary>
		/// The listener is detached only on the first call, and errors from that step are swallowed
		/// so teardown continues. The flag is set before base.Dispose runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock (locker) {
				if (!disposed) {
					try
					{
						Control.SetOnRefreshListener(null);
					}
					catch (Exception)
					{
						// ignored
					}
				}
				disposed = true;

				// Setting the feed to null runs the setter, which unsubscribes from the old
				// collection and replaces it with an empty list.
				if (disposing && adapter != null)
					adapter.NewsAndActions = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays rows out in a fixed order: Featured, game widget, ReadingNow, Loader, and then one
		/// row per feed item. Each row is present only when its value is not null.
		/// </summary>
		private class StartPageAdapter : ExtRecyclerView.ExtAdapter
		{
			/// <summary>
			/// Ids below NewId mark single-instance rows. GetItemId returns these ids directly as
			/// stable ids.
			/// </summary>
			public const int FeaturedId = 1;
			public const int GameWigetId = 2;
			public const int ReadingNowId = 3;
			public const int AttacherId = 4;
			public const int ShowMoreId = 5;
			public const int LayoutLoaderId = 6;
			public const int NewId = 10;
			public const int NewNoImageId = 11;
			public const int UserActionId = 12;
			public const int UserActionSingleId = 13;
			public const int UserActionSeriesId = 14;
			public const int UserActionNewsId = 15;
			public const int UserActionPageCommentId = 16;

			private IList<IDateable> newsAndActions;

			private readonly IViewFactory viewFactory;
			private ShelfWidget readingNow;
			private FeaturedWidget featured;
			private ILoader loader;
			private object gameWiget;

			public StartPageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler)
				: base(recycler)
			{
				this.viewFactory = viewFactory;
				HasStableIds = true;
			}

			/// <summary>
			/// Feed rows combine view type and item Id as type + 20 * Id. For example, a news item
			/// with Id 7 and a cover image gets 10 + 140 = 150. Because feed types stay below 20,
			/// items with equal Ids but different types still get distinct ids.
			/// </summary>
			public override long GetItemId(int position)
			{
				var type = GetItemViewType(position);
				if (type < NewId)
					return type;

				var item = GetItem(type, position);
				if (item is News news)
					return type + 20 * news.Id;

				if (item is IUserAction friendAction)
					return type + 20 * friendAction.Id;

				throw new NotImplementedException();
			}

			public override int ItemCount
			{
				get
				{
					// Counts the news list plus one per non-null top widget and the Loader row.
					var count = NewsAndActions?.Count ?? 0;
					if (Featured != null)
						count++;
					if (ReadingNow != null)
						count++;
					if (GameWiget != null)
						count++;
					if (Loader != null)
						count++;
					return count;
				}
			}

			public FeaturedWidget Featured
			{
				get
				{
					return featured;
				}
				set
				{
					// Featured is always row 0. Going from null to a value adds that row, going
					// from a value to a value replaces it, and going from a value to null removes
					// it.
					if (featured == value)
						return;

					if (featured == null) {
						featured = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, 0, 1);
					} else {
						featured = value;
						if (featured != null)
							NotifyChanged(NotifyCollectionChangedAction.Replace, 0, 1);
						else
							NotifyChanged(NotifyCollectionChangedAction.Remove, 0, 1);
					}
				}
			}

			public ShelfWidget ReadingNow
			{
				get
				{
					return readingNow;
				}
				set
				{
					if (readingNow == value)
						return;
					// ReadingNow sits after Featured and the game widget. For example, with both
					// of those present it is at position 2.
					var offset = Featured == null ? 0 : 1;
					if (GameWiget != null)
						offset++;

					if (readingNow == null) {
						readingNow = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, offset, 1);
					} else {
						readingNow = value;
						if (readingNow != null)
							NotifyChanged(NotifyCollectionChangedAction.Replace, offset, 1);
						else
							NotifyChanged(NotifyCollectionChangedAction.Remove, offset, 1);
					}
				}
			}

			public object GameWiget
			{
				get
				{
					return gameWiget;
				}
				set
				{
					if (gameWiget == value)
						return;

					// The offset counts Featured only, since GetItemViewType places the
					// game widget before ReadingNow.
					var offset = Featured == null ? 0 : 1;

					if (gameWiget == null) {
						gameWiget = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, offset, 1);
					} else {
						gameWiget = value;
						if (gameWiget == null)
							NotifyChanged(NotifyCollectionChangedAction.Remove, offset, 1);
						else
							NotifyChanged(NotifyCollectionChangedAction.Replace, offset, 1);
					}
				}
			}

			public ILoader Loader
			{
				get
				{
					return loader;
				}
				set
				{
					if (loader == value)
						return;
					loader = value;

					// Counts the widgets that come before the loader. The value is assigned before
					// notifying, so the change is reported as an add or a remove, never a replace.
					var index = 0;
					if (ReadingNow != null)
						index++;
					if (Featured != null)
						index++;
					if (GameWiget != null)
						index++;

					if (loader == null)
						NotifyChanged(NotifyCollectionChangedAction.Remove, index, 1);
					else
						NotifyChanged(NotifyCollectionChangedAction.Add, index, 1);
				}
			}

			public IList<IDateable> NewsAndActions
			{
				get
				{
					return newsAndActions;
				}

				// Returns early when the same instance is set again. Otherwise the old list is
				// unsubscribed, null becomes an empty list, and a general change is reported so
				// the recycler rebinds all rows.
				set
				{
					if (newsAndActions == value)
						return;

					if (newsAndActions is INotifyCollectionChanged oldCollection)
						oldCollection.CollectionChanged -= OnCollectionChanged;

					newsAndActions = value ?? new List<IDateable>();

					if (newsAndActions is INotifyCollectionChanged newCollection)
						newCollection.CollectionChanged += OnCollectionChanged;

					NotifyChanged();
				}
			}

			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
			{
				(holder as ViewHolder)?.UpdateData(GetItem(holder.ItemViewType, position));
			}

			protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
			{
				var view = viewFactory.CreateView(viewType);
				(view as ICellView)?.PopulateLayout();
				return new ViewHolder(view);
			}

			/// <summary>
			/// Checks the rows in layout order. Positions past the loader map into the feed; for
			/// example, with Featured and Loader present, position 2 is feed index 0. A position
			/// outside the feed falls through to ShowMoreId.
			/// </summary>
			public override int GetItemViewType(int position)
			{
				if (IsFeatured(position))
					return FeaturedId;

				if (IsGameWiget(position))
					return GameWigetId;

				if (IsReadingNow(position))
					return ReadingNowId;

				if (IsLoaderWidget(position))
					return LayoutLoaderId;

				var index = GetNewsIndex(position);
				if (index >= 0 && index < NewsAndActions?.Count)
					return GetNewsId(index);

				return ShowMoreId;
			}

			private object GetItem(int viewType, int position)
			{
				switch (viewType)
				{
					case StartPageAdapter.FeaturedId:
						return Featured;
					case StartPageAdapter.GameWigetId:
						return GameWiget;
					case StartPageAdapter.ReadingNowId:
						return ReadingNow;
					case StartPageAdapter.LayoutLoaderId:
						return Loader;
					default:
						// Every non-widget type is read from the feed at the position minus the
						// leading widget rows.
						return NewsAndActions[GetNewsIndex(position)];
				}
			}

			private bool IsFeatured(int position)
			{
				return position == 0 && Featured != null;
			}

			private bool IsGameWiget(int position)
			{
				var pos = position;
				if (Featured != null)
					pos--;

				return pos == 0 && GameWiget != null;
			}

			private bool IsReadingNow(int position)
			{
				var pos = position;
				if (Featured != null)
					pos--;
				if (GameWiget != null)
					pos--;

				return pos == 0 && ReadingNow != null;
			}

			private bool IsLoaderWidget(int position)
			{
				var pos = position;
				if (Featured != null)
					pos--;
				if (GameWiget != null)
					pos--;
				if (ReadingNow != null)
					pos--;

				return pos == 0 && Loader != null;
			}

			private int GetNewsIndex(int position)
			{
				var pos = position;
				if (Featured != null)
					pos--;
				if (GameWiget != null)
					pos--;
				if (ReadingNow != null)
					pos--;
				if (Loader != null)
					pos--;

				return pos;
			}

			private int GetFirstNewsIndex()
			{
				var index = Featured == null ? 0 : 1;
				if (GameWiget != null)
					index++;
				if (ReadingNow != null)
					index++;
				// The loader row comes before the news, as GetNewsIndex maps positions.
				if (Loader != null)
					index++;

				return index;
			}

			/// <summary>
			/// The checks run in order, so for example a page-comment result wins over an affected
			/// widget. Any other item type falls through to UserActionId.
			/// </summary>
			private int GetNewsId(int index)
			{
				var item = NewsAndActions[index];
				if (item is News news)
				{
					return string.IsNullOrWhiteSpace(news.CoverImage) ? NewNoImageId : NewId;
				}
				if (item is ILoader)
				{
					return ShowMoreId;
				}
				if (item is ProfileAttacher)
				{
					return AttacherId;
				}
				
				if (item is IUserAction friendAction)
				{
					if (friendAction.ActionResult is PageComment)
					{
						return UserActionPageCommentId;
					}
					if (friendAction.AffectedWidget != null)
					{
						return UserActionSingleId;
					}
					if (friendAction.AffectedItem is Series)
					{
						return UserActionSeriesId;
					}
					if (friendAction.AffectedItem is News)
					{
						return UserActionNewsId;
					}

				}
				
				return UserActionId;				
			}

			/// <summary>
			/// Shifts the collection's own indices by the number of leading widget rows, so they
			/// become adapter positions.
			/// </summary>
			private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				NotifyChanged(e, GetFirstNewsIndex());
			}

			private class ViewHolder : RecyclerView.ViewHolder
			{
				public ViewHolder(View itemView) : base(itemView)
				{
				}

				public void UpdateData(object data)
				{
					(ItemView as ICellView)?.UpdateData(data);
				}
			}
		}
	}
}
