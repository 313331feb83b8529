/*
 * A footer cell for a paged list that shows an ILoader's state and triggers loading. Binding a
 * loader calls LoadMore and subscribes to the loader's PropertyChanged. Each State change goes
 * through UpdateState, which sets the text, the spinner, the network-error icon and whether the
 * cell can be tapped. A tap runs the command, which calls OnError on the loader only while its
 * state is NetworkError.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Widgets
{
    internal class ShowMoreWidget : FrameButton, ICellView
    {
		/// <summary>
		/// The four messages are fixed for each widget; UpdateState picks one according to the
		/// loader state.
		/// </summary>
		private readonly string loading, noMoreItems, noItems, serverError;
		private ILoader currentLoader;

        private readonly TextView text;
		private readonly ProgressBar progress;
		private readonly ImageView networkErrorView;

		public ShowMoreWidget(Context context, string loading, string noMoreItems, string noItems, string serverError)
	        : base(context)
        {
			this.loading = loading;
			this.noMoreItems = noMoreItems;
			this.noItems = noItems;
			this.serverError = serverError;

            this.text = new TextView(context)
			{
				Gravity = GravityFlags.Center,
				Typeface = Themes.Bold
			};
			this.text.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
            this.text.SetTextColor(Themes.GreyFontColor);
	        this.text.Text = loading;

			this.networkErrorView = new ImageView(context)
			{
				Visibility = ViewStates.Gone
			};
			this.networkErrorView.SetImageResource(Resource.Drawable.update_network);

			this.progress = new ProgressBar(context)
			{
				Visibility = ViewStates.Visible
			};

			// Both the can-execute check and Enabled gate the retry: UpdateState enables the cell
			// only in NetworkError, the same state the predicate requires.
			this.Command = new SyncCommand(
				() =>
				{
					currentLoader?.OnError();
				},
				() => this.currentLoader?.State == LoaderState.NetworkError,
				true);
        }

		public void PopulateLayout()
		{
			var layout = new LinearLayout(base.Context)
			{
				Orientation = Android.Widget.Orientation.Vertical
			};
			// The error icon is as tall as a normal button, with Spacing above and below. It stays
			// Gone unless the loader reports a network error.
			layout.AddView(this.networkErrorView, new FrameLayout.LayoutParams(LayoutParams.MatchParent, Themes.NormalButtonHeight)
			{
				TopMargin = Themes.Spacing,
				BottomMargin = Themes.Spacing
			});
			layout.AddView(this.progress, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
			layout.AddView(this.text, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
	        this.AddView(layout, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
	        this.LayoutParameters = new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// The text gets at least the full measured width, so its centered gravity centers it
			// across the whole cell.
			this.text.SetMinimumWidth(widthMeasureSpec.GetSizeFromMeasureSpec());
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
		}

		public void UpdateData(object data)
		{
			if (this.currentLoader != null)
			{
				this.currentLoader.PropertyChanged -= this.LoaderOnPropertyChanged;
			}
			// data must be an ILoader. LoadMore runs before the handler is attached, so a State
			// change raised inside that call is not delivered to LoaderOnPropertyChanged.
			this.currentLoader = (ILoader) data;
			this.currentLoader.LoadMore();
			this.currentLoader.PropertyChanged += LoaderOnPropertyChanged;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// Syncs the view to the loader's current state, covering changes that no handler saw.
			// currentLoader must already be set by UpdateData when the view is attached, or this
			// throws.
			this.UpdateState(this.currentLoader);
			// LoadMore is requested again each time the cell is attached to a window.
			this.currentLoader.LoadMore();
		}
		 protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The handler is removed only on explicit disposal, after the base view has been
			// disposed.
			if (disposing && this.currentLoader != null)
			{
				this.currentLoader.PropertyChanged -= this.LoaderOnPropertyChanged;
			}
		}

		private void LoaderOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			ILoader loader = (ILoader)sender;
			if (propertyChangedEventArgs.PropertyName == "State")
			{
				this.UpdateState(loader);
			}
		}

		private void UpdateState(ILoader loader)
		{
			// States not listed here leave the cell as it was.
			switch (loader.State)
			{
					// CanLoadMore looks the same as Loading: a spinner and no retry. Only
					// NetworkError offers a tap.
					case LoaderState.CanLoadMore:
					case LoaderState.Loading:
						this.text.Text = this.loading;
						this.progress.Visibility = ViewStates.Visible;
						this.networkErrorView.Visibility = ViewStates.Gone;
						this.Enabled = false;
						break;
					// Completed and NoOneItem differ only in their text: no spinner, no error icon
					// and no tap.
					case LoaderState.Completed:
						this.text.Text = this.noMoreItems;
						this.progress.Visibility = ViewStates.Gone;
						this.networkErrorView.Visibility = ViewStates.Gone;
						this.Enabled = false;
						break;
					case LoaderState.NetworkError:
						this.text.Text = this.serverError;
						this.progress.Visibility = ViewStates.Gone;
						this.networkErrorView.Visibility = ViewStates.Visible;
						this.Enabled = true;
						break;
					case LoaderState.NoOneItem:
						this.text.Text = this.noItems;
						this.progress.Visibility = ViewStates.Gone;
						this.networkErrorView.Visibility = ViewStates.Gone;
						this.Enabled = false;
						break;
			}
		}
    }
}
