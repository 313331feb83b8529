/*
 * Builds the reader's page-comment screen as a vertical layout: a recycler of comment rows filling
 * the free space, a write-comment panel below it and a keyboard widget. The view model goes to the
 * panel, and its AllItemsCollection goes to the recycler, which gets the collection again whenever
 * that property changes. Row views come from a ViewProvider that maps template names to view
 * factories. Touches are also watched: a short tap outside the panel while an edit field has focus
 * hides the keyboard and clears focus.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Reader;
using EvdaLor.Views.Reader;
using FFImageLoading;
using FFImageLoading.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ReaderCommentPageContent), typeof(ReaderPageCommentPageRenderer))]

namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class ReaderPageCommentPageRenderer : NativeContentViewRenderer<LinearLayout, PageCommentViewModel>
	{
		private WritePageCommentPanelWidget bottomPanel;
		private PageRecyclerView recycler;
		private ViewProvider provider;

		public ReaderPageCommentPageRenderer()
		{
			// need for focus when press keyboard close button
			Focusable = true;
			FocusableInTouchMode = true;
		}

		protected override LinearLayout CreateControl(Context context)
		{
			// The provider must exist before the recycler, which takes it in its constructor.
			provider = CreateViewProvider(context);

			recycler = new PageRecyclerView(context, provider, new VerticalSpacingItemsDecoration(Themes.Spacing));
			recycler.HasFixedSize = true;
			recycler.HorizontalScrollBarEnabled = false;
			recycler.VerticalScrollBarEnabled = true;

			var root = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
			root.SetClipChildren(false);

			bottomPanel = new WritePageCommentPanelWidget(context);

			// Zero height with weight 1 lets the recycler take whatever space the wrap-content
			// panel leaves.
			root.AddView(recycler, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 0) { Weight = 1F });
			root.AddView(bottomPanel, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent) { Weight = 0F });
			root.AddView(new KeyboardWidget(context));
			return root;
		}

		/// <summary>
		/// Virtual so a subclass can supply a different provider; each registered factory builds a
		/// fresh view for the given context.
		/// </summary>
		protected virtual ViewProvider CreateViewProvider(Context context)
		{
			var selector = new ReaderCommentPageTemplateSelector();
			var provider = new ViewProvider(selector);

			provider.RegisterView("CommentTemplate", ctx => new PageCommentCell(ctx));
			provider.RegisterView("ImageTemplate", ctx => new PageCommentImageCell(ctx));
			provider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1, false));
			provider.RegisterView("LoaderTemplate", ctx => new ShowMoreWidget(ctx,
				AppResources.Loading,
				AppResources.LoadingNoMoreComment,
				AppResources.ReviewSingleBeFirst,
				AppResources.LoadingNoNetwork));

			return provider;
		}

		protected override void OnViewModelChanged(PageCommentViewModel oldValue, PageCommentViewModel newValue)
		{
			bottomPanel.SetViewModel(newValue);
			recycler.SetCollection(newValue.AllItemsCollection);
		}

		protected override void OnViewModelPropertyChanged(PageCommentViewModel viewModel, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof(PageCommentViewModel.AllItemsCollection))
			{
				recycler.SetCollection(viewModel.AllItemsCollection);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the recycler and provider only once, then lets the base class finish.
			if (disposing && !Disposed)
			{
				recycler?.Dispose();
				provider?.Dispose();

				recycler = null;
				provider = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Time and raw screen point of the last Down event, used to tell a tap from a drag.
		/// </summary>
		private DateTime downTime;
		private Point downPosition;

		public override bool DispatchTouchEvent(MotionEvent e)
		{
			// The focused editor is captured before the event is dispatched, so a tap that moves
			// focus still sees the field that was active. The cast requires the renderer's context
			// to be MainActivity.
			MainActivity activity = ((MainActivity)Context);
			MyEditText now = activity.CurrentFocusBase as MyEditText;

			// Children always get the event first, and their result is returned on every path.
			bool result = base.DispatchTouchEvent(e);

			if (e.Action == MotionEventActions.Down)
			{
				downTime = DateTime.UtcNow;
				downPosition = new Point(e.RawX, e.RawY);
			}

			// Only an Up event can end a tap; Down just records where and when the tap began.
			if (e.Action != MotionEventActions.Up)
			{
				return result;
			}

			if (now != null)
			{
				var distance = downPosition.Distance(new Point(e.RawX, e.RawY));

				// A tap must move at most 20 dp and last at most 200 ms; at density 3 that is 60
				// px, so a 30 px move lasting 150 ms counts as a tap.
				if (distance > Context.ToPixels(20) || DateTime.UtcNow - downTime > TimeSpan.FromMilliseconds(200))
				{
					return result;
				}

				Rectangle layout = new Rectangle(bottomPanel.Left, bottomPanel.Top, bottomPanel.Width, bottomPanel.Height);

				int[] locations = new int[2];
				bottomPanel.GetLocationOnScreen(locations);

				// The raw screen point is shifted into the panel's parent coordinates to compare
				// with its Left/Top bounds. With the panel at Top 1500 but on screen at y 1560, a
				// touch at raw y 1580 maps to 1520, inside the panel.
				if (!layout.Contains(e.RawX + bottomPanel.Left - locations[0], e.RawY + bottomPanel.Top - locations[1]))
				{
					Context.HideKeyboard(now);
					activity.Window.DecorView.ClearFocus();
				}
			}

			return result;
		}
	}
}
