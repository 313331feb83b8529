/*
 * Shows a single item's page as a pull-to-refresh vertical list. Row 0 holds the item widget, and
 * row 1 holds either the user's own review or a write-review prompt. A sort switcher row is
 * present whenever the sort type is not None, and the reviews follow it. The renderer creates the
 * views for SinglePageAdapter and copies view-model values into it under a lock it shares with
 * Dispose. The adapter turns each change into add, replace or remove notifications at the computed
 * positions.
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
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Utils;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.SinglePageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SinglePageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class SinglePageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, SingleViewModel>, IViewFactory, SwipeRefreshLayout.IOnRefreshListener
	{
		private SinglePageAdapter adapter;
		private bool disposed;

		public View CreateView(int viewType)
		{
			switch (viewType) {
				case SinglePageAdapter.MyRewiewId:
					return new MyReviewWiget(Context, ViewModel.EditReviewCommand);
				case SinglePageAdapter.WriteReviewId:
					return new WriteMyReviewWiget(Context, ViewModel.WriteReviewCommand);
				case SinglePageAdapter.SingleWigetId:
					return new FullSingleCell(Context);
				case SinglePageAdapter.ReviewSwitcherId:
					return new ReviewSwitchWiget(Context, ViewModel.SwitchReviewCommand);
				case SinglePageAdapter.ReviewId:
					return new ReviewWiget(Context, ViewModel.ShowProfileCommand, ViewModel.VoteForCommand);
				case SinglePageAdapter.ShowMoreId:
					// The third text is shown for the empty-list state, inviting the user to write
					// the first review.
					return new ShowMoreWidget(Context, AppResources.Loading, AppResources.LoadingNoMoreReview, AppResources.ReviewSingleBeFirst, AppResources.LoadingNoNetwork);
				default:
					throw new NotImplementedException();
			}
		}

		protected override SwipeRefreshLayout CreateControl(Context context)
		{
			var recyclerView = new ExtRecyclerView(context);
			adapter = new SinglePageAdapter(this, recyclerView);
			recyclerView.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));
			recyclerView.SetItemAnimator(null);
			recyclerView.HasFixedSize = true;
			recyclerView.HorizontalScrollBarEnabled = false;
			recyclerView.VerticalScrollBarEnabled = true;
			recyclerView.AddItemDecoration(new VerticalSpacingItemsDecoration(General.Spacing.ToPixels()));
			recyclerView.SetAdapter(adapter);
			// Keeps up to 15 off-screen rows attached to their bound views before they are
			// recycled.
			recyclerView.SetItemViewCacheSize(15);

			SwipeRefreshLayout swipeLayout = new SwipeRefreshLayout(context);
			swipeLayout.AddView(recyclerView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			swipeLayout.SetOnRefreshListener(this);

			return swipeLayout;
		}

		protected override void OnViewModelChanged(SingleViewModel oldValue, SingleViewModel newValue)
		{
			UpdateData(newValue);
		}

		protected override void OnViewModelPropertyChanged(SingleViewModel viewModel, PropertyChangedEventArgs args)
		{
			UpdateData(viewModel);
		}

		/// <summary>
		/// The single widget is always refreshed, but reviews and sorting are copied only while the
		/// view model is not busy. SortType is set before Reviews so that the added review range
		/// starts at an index that already includes the switcher row.
		/// </summary>
		private void UpdateData(SingleViewModel viewModel)
		{
			lock (locker) {
				if (disposed)
					return;

				adapter.SingleWidget = viewModel.Single;
				if (!viewModel.IsBusy) {
					adapter.MyReview = viewModel.MyReview;
					adapter.SortType = viewModel.ReviewProvider.EfficientSortType;
					adapter.Reviews = viewModel.Reviews;
				}
			}
		}

		/// <summary>
		/// Refresh behaves as on the start page: a true result stops the spinner, any other result
		/// calls FakeRefresh, and an exception stops the spinner only before disposal.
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

		private readonly object locker = new object();

		/// <summary>
		/// Detaching the refresh listener and setting Reviews to null also unsubscribes the adapter
		/// from the review collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock (locker) {
				if (!disposed) {
					try {
						Control.SetOnRefreshListener(null);
					} catch (Exception) {
						// ignored
					}
				}
				disposed = true;

				if (disposing && adapter != null)
					adapter.Reviews = null;
			}
			base.Dispose(disposing);
		}

		private class SinglePageAdapter : ExtRecyclerView.ExtAdapter
		{
			public const int SingleWigetId = 1;
			public const int MyRewiewId = 2;
			public const int ReviewSwitcherId = 3;
			public const int ReviewId = 4;
			public const int ShowMoreId = 5;
			public const int WriteReviewId = 6;

			private readonly IViewFactory viewFactory;
			private SingleWidget singleWidget;
			private Review myReview;
			private IList<Review> reviews;
			private SortType sortType;

			public SinglePageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler)
				: base(recycler)
			{
				this.viewFactory = viewFactory;
				HasStableIds = true;
			}

			/// <summary>
			/// Review rows get Id * 100 + type, so a review with Id 3 gets 304. Every other row is
			/// single-instance and uses its type as its id.
			/// </summary>
			public override long GetItemId(int position)
			{
				var type = GetItemViewType(position);
				if (type == ReviewId)
					return ((DataModel.Review)GetItem(type, position)).Id * 100 + type;
				return type;
			}

			public override int ItemCount
			{
				get
				{
					// Rows 0 and 1 always exist. For example, five reviews with a sort type set
					// give 5 + 1 + 2 = 8 rows.
					var count = Reviews?.Count ?? 0;
					if (SortType != SortType.None)
						count++;
					return count + 2;
				}
			}

			public SingleWidget SingleWidget
			{
				get
				{
					return singleWidget;
				}
				set
				{
					if (singleWidget == value)
						return;

					// Both branches send Replace, because row 0 is counted in ItemCount even while
					// the widget is null.
					if (singleWidget == null) {
						singleWidget = value;
						NotifyChanged(NotifyCollectionChangedAction.Replace, 0, 1);
					} else {
						singleWidget = value;
						NotifyChanged(NotifyCollectionChangedAction.Replace, 0, 1);
					}
				}
			}

			public Review MyReview
			{
				get
				{
					return myReview;
				}
				set
				{
					if (myReview == value)
						return;

					// Row 1 exists in both states, because a null review shows the write-review
					// prompt, so a change is always a replace.
					var index = 1;
					myReview = value;
					NotifyChanged(NotifyCollectionChangedAction.Replace, index, 1);
				}
			}

			public SortType SortType
			{
				get
				{
					return sortType;
				}
				set
				{
					if (sortType == value)
						return;

					// The switcher row follows row 1.
					var index = 2;

					// Going from None to a sort type adds the switcher row, going from a sort type
					// to None removes it, and going from one sort type to another replaces it.
					if (sortType != SortType.None && value != SortType.None) {
						sortType = value;
						NotifyChanged(NotifyCollectionChangedAction.Replace, index, 1);
					} else if (value != SortType.None) {
						sortType = value;
						NotifyChanged(NotifyCollectionChangedAction.Add, index, 1);
					} else {
						sortType = value;
						NotifyChanged(NotifyCollectionChangedAction.Remove, index, 1);
					}
				}
			}

			public IList<Review> Reviews
			{
				get
				{
					return reviews;
				}

				// There is no check for the same instance here. The old range is always reported
				// as removed and the new range as added at FirstRewiewIndex. A null value becomes
				// an empty list.
				set
				{
					if (reviews is INotifyCollectionChanged)
						((INotifyCollectionChanged)reviews).CollectionChanged -= OnCollectionChanged;

					if (reviews != null)
						NotifyChanged(NotifyCollectionChangedAction.Remove, FirstRewiewIndex, reviews.Count);

					reviews = value ?? new List<Review>();

					if (reviews is INotifyCollectionChanged)
						((INotifyCollectionChanged)reviews).CollectionChanged += OnCollectionChanged;

					if (reviews != null)
						NotifyChanged(NotifyCollectionChangedAction.Add, FirstRewiewIndex, reviews.Count);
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

			public override int GetItemViewType(int position)
			{
				if (position == 0)
					return SingleWigetId;

				if (position == 1)
					return MyReview == null ? WriteReviewId : MyRewiewId;

				// Without a sort type, position 2 is already the first review.
				if (position == 2 && SortType != SortType.None)
					return ReviewSwitcherId;

				var index = position - FirstRewiewIndex;
				var review = Reviews[index];
				// Entries in the review list that implement ILoader are shown as the show-more
				// row.
				if (review is ILoader)
					return ShowMoreId;

				return ReviewId;
			}

			private object GetItem(int viewType, int position)
			{
				switch (viewType)
				{
					case SinglePageAdapter.SingleWigetId:
						return SingleWidget;
					case SinglePageAdapter.MyRewiewId:
						return MyReview;
					case SinglePageAdapter.ReviewSwitcherId:
						return SortType;
					case SinglePageAdapter.WriteReviewId:
						// The write-review prompt needs no data, so it is bound with null.
						return null;
					default:
						return Reviews[position - FirstRewiewIndex];
				}
			}

			/// <summary>
			/// The review list starts at row 2, or at row 3 when the switcher row is shown.
			/// </summary>
			private int FirstRewiewIndex
			{
				get
				{
					var index = 2;
					if (sortType != SortType.None)
						index++;
					return index;
				}
			}

			private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
				NotifyChanged(e, FirstRewiewIndex);
			}

			private class ViewHolder : RecyclerView.ViewHolder
			{
				public ViewHolder(View itemView)
					: base(itemView)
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
