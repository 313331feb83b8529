/*
 * Android renderer for the write-comment page. A vertical layout stacks a comment list that takes
 * all spare height, a comment input panel sized to its content, and a KeyboardWidget. The view
 * model's news and comments are pushed into a CommentAdapter, which calls back into CreateView for
 * each row type, while the panel is bound to the view model itself. Touches are watched so that a
 * quick tap outside the panel hides the keyboard and drops focus from the text field being edited.
 */
using System;
using System.ComponentModel;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Renderers;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Content;
using Android.Views;
using Android.Widget;
using Orientation = Android.Widget.Orientation;
using View = Android.Views.View;
using EvdaLor.Localization;
using Android.App;
using EvdaLor.Droid.Controls;
using EvdaLor.Const;
using Android.Support.V7.Widget;

[assembly:
    ExportRenderer(typeof(EvdaLor.Views.Main.WriteCommentPageContent), typeof(WriteCommentPageViewRenderer))]

namespace EvdaLor.Droid.Renderers.NativeViews
{
	class WriteCommentPageViewRenderer : NativeContentViewRenderer<LinearLayout, WriteCommentViewModel>, IViewFactory
	{
	    private CommentAdapter adapter;
	    private WriteCommentPanelWiget bottomPanel;
		/// <summary>
		/// Set under locker by Dispose. UpdateData checks it so no data reaches the adapter
		/// afterwards.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// Time and screen position of the last touch down, compared on touch up to tell a tap from
		/// a drag or a hold.
		/// </summary>
		private DateTime downTime;
		private Point downPosition;
        private readonly object locker = new object();

		public WriteCommentPageViewRenderer() {
            Focusable = true;
            FocusableInTouchMode = true;
        }

        /// <summary>
        /// Builds rows for types 1 to 4 as CommentAdapter requests them; any other type throws.
        /// </summary>
        public View CreateView(int viewType)
        {
            if (viewType == 4)
                return new ShowMoreWidget(Context, AppResources.Loading, AppResources.LoadingNoMoreComment, AppResources.CommentBeFirst, AppResources.LoadingNoNetwork);
			else if (viewType == 2)
				return new EvdaLor.Droid.Widgets.Comments.CommentSwitchWiget(Context, null);
			else if (viewType == 3)
				return new CommentWiget(Context, ViewModel.ShowProfileCommand, ViewModel.VoteForCommand);
			else if (viewType == 1)
				return new NewsCommentHeaderCell (Context);
            else
                throw new ArgumentOutOfRangeException(nameof(viewType));
        }

        protected override LinearLayout CreateControl(Context context)
        {
            var mainWrapper = new LinearLayout(context) { Orientation = Orientation.Vertical };
            mainWrapper.SetClipChildren(false);

            var list = new ExtRecyclerView(context);
			adapter = new CommentAdapter(this, list);
		    list.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));
		    list.SetItemAnimator(null);
            list.HasFixedSize = true;
            list.HorizontalScrollBarEnabled = false;
            list.VerticalScrollBarEnabled = true;
            list.AddItemDecoration(new VerticalSpacingItemsDecoration(Const.General.Spacing.ToPixels()));
            list.SetAdapter(adapter);

            bottomPanel = new EvdaLor.Droid.Widgets.Comments.WriteCommentPanelWiget(context);

            // Height 0 with weight 1 gives the list whatever height the panel and keyboard widget
            // leave. -2 (WRAP_CONTENT) sizes the panel to its content.
            mainWrapper.AddView(list, new LinearLayout.LayoutParams(-1, 0) {Weight = 1});
			mainWrapper.AddView(bottomPanel, new LinearLayout.LayoutParams(-1, -2) { Weight = 0 });
			mainWrapper.AddView(new KeyboardWidget(context));
            return mainWrapper;
        }

        protected override void OnViewModelChanged(WriteCommentViewModel oldValue, WriteCommentViewModel newValue)
        {
            // The panel is bound only when the view model changes; property changes refresh just
            // the list. Without a view model there is nothing to bind.
            if (newValue == null)
                return;
            bottomPanel.SetViewModel(newValue);
            UpdateData(newValue);
        }

        protected override void OnViewModelPropertyChanged(WriteCommentViewModel viewModel, PropertyChangedEventArgs args)
        {
            UpdateData(viewModel);
        }

        private void UpdateData(WriteCommentViewModel viewModel)
        {
            lock (locker)
            {
                // After Dispose the adapter is no longer fed data.
                if (disposed)
                    return;
                
				adapter.News = viewModel.News;
				adapter.Comments = viewModel.Comments;
			}
        }

        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                disposed = true;
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// The focused field is read before the event is dispatched, so it is the field that had
		/// focus when the touch arrived. On touch up, a touch that moved more than 20 units
		/// (converted by ToPixels) or lasted longer than 200 ms counts as a drag or hold and is
		/// left alone.
		/// </summary>
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			// The cast assumes the page is hosted by MainActivity; any other host throws
			// InvalidCastException.
			var currentActivity = (MainActivity)Context;
			var focused = currentActivity.CurrentFocusBase as EvdaLor.Droid.Controls.MyEditText;
			var result = base.DispatchTouchEvent(e);

			if (e.Action == MotionEventActions.Down)
			{
				downTime = DateTime.UtcNow;
				downPosition = new Point(e.RawX, e.RawY);
			}

			if (e.Action == MotionEventActions.Up)
			{
				if (focused != null)
				{
					var distance = downPosition.Distance(new Point(e.RawX, e.RawY));
					if (distance > Context.ToPixels(20) || DateTime.UtcNow - downTime > TimeSpan.FromMilliseconds(200))
					{
						return result;
					}

					// The panel frame is in its parent's coordinates, so the raw screen point is
					// shifted into that space by the panel's Left and Top minus its on-screen
					// location. Example: a panel at Top 800 in its parent and 850 on screen turns
					// a tap at raw Y 900 into 850, which is inside the panel.
					var bottomPanelFrame = new Rectangle(bottomPanel.Left, bottomPanel.Top, bottomPanel.Width, bottomPanel.Height);
					var location = new int[2];
					bottomPanel.GetLocationOnScreen(location);
					if (!bottomPanelFrame.Contains(e.RawX + bottomPanel.Left - location[0], e.RawY + bottomPanel.Top - location[1]))
					{
						// A tap outside the panel hides the keyboard and clears focus from the
						// window, so the text field stops editing.
						Context.HideKeyboard(focused);
						currentActivity.Window.DecorView.ClearFocus();
					}
				}
			}

			return result;
		}

	}
}
