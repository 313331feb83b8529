/*
 * Shows a news item and its comments as a pull-to-refresh list whose rows are built here by view
 * type for a CommentAdapter. CreateControl builds the list, the adapter and the refresh layout. A
 * new view model or any of its property changes pushes the news, the comment sort type and the
 * comments into the adapter under a lock. Dispose shares that lock and sets a flag, so updates
 * that come later are ignored.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Autofac;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.NewsDetailsPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.NewsDetailsPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class NewsDetailsPageRenderer : NativeContentViewRenderer<SwipeRefreshLayout, NewsDetailsViewModel>, IViewFactory,
		SwipeRefreshLayout.IOnRefreshListener
	{
		CommentAdapter adapter;

		/// <summary>
		/// The adapter calls this with a row type from 1 to 4, and any other value throws. It reads
		/// ViewModel when it builds the row, so a view model must be set before rows are created.
		/// </summary>
		public View CreateView(int viewType)
		{
			switch (viewType)
			{
				case 1:
					// The last argument is true only when CoverImage has non-whitespace text.
					return new NewsCell(Context, ViewModel.WriteCommentCommand, ViewModel.LikeNewsCommand, ViewModel.ShowPreviewCommand, !string.IsNullOrWhiteSpace(ViewModel.News.CoverImage));

				case 2:
					return new CommentSwitchWiget(Context, ViewModel.SwitchCommentCommand);

				case 3:
					return new CommentWiget(Context, ViewModel.ShowProfileCommand, ViewModel.VoteForCommand);

				case 4:
					return new ShowMoreWidget(Context, AppResources.Loading, AppResources.LoadingNoMoreComment, AppResources.CommentBeFirst, AppResources.LoadingNoNetwork);
			}

			throw new ArgumentOutOfRangeException(nameof(viewType));
		}

		protected override SwipeRefreshLayout CreateControl(Context context)
		{
			var recycler = new ExtRecyclerView(context);
			// The adapter is created with this renderer as its view factory, and UpdateData relies
			// on the field being set here.
			adapter = new CommentAdapter(this, recycler);

			recycler.SetLayoutManager(new LinearLayoutManager(context));
			// A null item animator turns off the list's add, remove and change animations.
			recycler.SetItemAnimator(null);
			recycler.HasFixedSize = true;
			recycler.HorizontalScrollBarEnabled = false;
			recycler.VerticalScrollBarEnabled = true;
			recycler.AddItemDecoration(new VerticalSpacingItemsDecoration(General.Spacing.ToPixels()));
			recycler.SetAdapter(adapter);
			recycler.SetItemViewCacheSize(15);

			var swipe = new SwipeRefreshLayout(context);
			swipe.AddView(recycler, new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
			swipe.SetOnRefreshListener(this);
			return swipe;
		}

		protected override void OnViewModelChanged(NewsDetailsViewModel oldValue, NewsDetailsViewModel newValue)
		{
			UpdateData(newValue);
		}

		protected override void OnViewModelPropertyChanged(NewsDetailsViewModel viewModel, PropertyChangedEventArgs args)
		{
			UpdateData(viewModel);
		}

		/// <summary>
		/// Any property change pushes all three values, whichever property changed.
		/// </summary>
		void UpdateData(NewsDetailsViewModel viewModel)
		{
			lock(locker) 
			{
				if (disposed || viewModel == null) return;

				adapter.News = viewModel.News;
				adapter.SortType = viewModel.CommentProvider.EfficientSortType;
				adapter.Comments = viewModel.Comments;
			}
		}

		public async void OnRefresh()
		{
			try
			{
				// If the command returns true, the spinner is stopped at once; if it returns
				// false, FakeRefresh(1000) is called.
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
			}
		}

		readonly object locker = new object();
		bool disposed;

		/// <summary>
		/// Setting the flag under the same lock as UpdateData means no update runs after disposal
		/// starts. The refresh listener is detached only once.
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
}
