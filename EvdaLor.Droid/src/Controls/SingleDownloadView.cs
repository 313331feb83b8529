/*
 * Download control with pause, resume and delete buttons, a horizontal progress bar and a
 * page-loading spinner. Bind hooks the buttons to a SingleWidget's commands, and UnBind clears
 * them. UpdateState picks which children are visible from a ProgressReporter: only the spinner
 * while pages load, otherwise the progress bar plus either pause alone or resume and delete
 * together.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Widgets;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Android.Widget;
using ViewExtensions = EvdaLor.Droid.Infrastructure.ViewExtensions;

namespace EvdaLor.Droid.Controls
{
	internal sealed class SingleDownloadView : ViewGroup
	{
		/// <summary>
		/// The three buttons share the top area and their bounds overlap, but UpdateState never
		/// shows pause together with resume or delete.
		/// </summary>
		private readonly CommandButton pause;
		private readonly CommandButton resume;
		private readonly CommandButton delete;

		private readonly ProgressBar progres;
		private readonly ProgressBar pageLoader;

		public SingleDownloadView(Context context) : base(context)
		{
			this.pause = new CommandButton(context);
			this.pause.SetBackgroundResource(Resource.Drawable.download_11);

			this.resume = new CommandButton(context);
			this.resume.SetBackgroundResource(Resource.Drawable.download_3);

			this.delete = new CommandButton(context);
			this.delete.SetBackgroundResource(Resource.Drawable.download_7);

            // From API 21 the four-argument constructor takes the horizontal style attribute plus
            // a style resource; older levels use the three-argument form with the horizontal style
            // attribute alone.
            if ((int)Build.VERSION.SdkInt >= 21) {
                // A Max of 10000 lets UpdateState map a fractional progress to fine integer steps.
                this.progres = new ProgressBar(context, null, Android.Resource.Attribute.ProgressBarStyleHorizontal, Resource.Style.SmallProgressBar) {
                    Max = 10000,
                    Indeterminate = false
                };
            } else {
                this.progres = new ProgressBar(context, null, Android.Resource.Attribute.ProgressBarStyleHorizontal) {
                    Max = 10000,
                    Indeterminate = false
                };
            }

			this.pageLoader = new ProgressBar(context) { Visibility = ViewStates.Gone };

			this.AddView(pause);
			this.AddView(resume);
			this.AddView(delete);
			this.AddView(progres);
            this.AddView(pageLoader);
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var w = widthMeasureSpec.GetSizeFromMeasureSpec();
			var h = heightMeasureSpec.GetSizeFromMeasureSpec();

			// Each button is measured as a square 40% of the available width; the progress bar
			// gets the full width spec and 15% of the height, and the spinner may take up to the
			// whole area.
			var cS = ViewExtensions.MakeMeasureSpec((int)(w * 0.4), MeasureSpecMode.Exactly);
			resume.Measure(cS, cS);
			delete.Measure(cS, cS);
			pause.Measure(cS, cS);

			progres.Measure(widthMeasureSpec, ViewExtensions.MakeMeasureSpec((int)(h * 0.15), MeasureSpecMode.Exactly));

			pageLoader.Measure(
				ViewExtensions.MakeMeasureSpec(w, MeasureSpecMode.AtMost),
				ViewExtensions.MakeMeasureSpec(h, MeasureSpecMode.AtMost)
			);

			this.SetMeasuredDimension(w, h);
		}

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // Children are repositioned only when this view's bounds changed; otherwise their
            // earlier positions stay.
            if (!changed)
                return;

            var width = r - l;
            var height = b - t;

            var btnSize = width * 0.4;
            var padding = width * 0.05;

            // For width 500, button size 200 and padding 25 give resume at 25..225, delete at
            // 275..475 and pause centred at 150..350, all starting at the top edge.
            resume.Layout((int)(padding), 0, (int) (padding + btnSize), (int) (btnSize));
            delete.Layout(width - (int)(padding + btnSize), 0, width - (int)padding, (int)(btnSize));
            pause.Layout((int)(width - btnSize) / 2, 0, (int)(width + btnSize) / 2, (int)(btnSize));

            // The progress bar fills the bottom 15% of the height, for example 170..200 for height
            // 200, matching the height it was measured with.
            progres.Layout(0, (int)(height * 0.85), width, (int) (height));

            // Centres the spinner using the size it was given in OnMeasure.
            pageLoader.Layout(
                (width - pageLoader.MeasuredWidth) / 2,
                (height - pageLoader.MeasuredHeight) / 2,
                (width + pageLoader.MeasuredWidth) / 2,
                (height + pageLoader.MeasuredHeight) / 2
            );
        }

		public void Bind(SingleWidget widget)
		{
			delete.Command = widget.DeleteCommand;
			pause.Command = widget.PauseCommand;
			resume.Command = widget.DownloadCommand;
		}

		public void UnBind()
		{
			delete.Command = null;
			pause.Command = null;
			resume.Command = null;
		}

		public void UpdateState(ProgressReporter reporter)
		{
			if (reporter.State == ProgressState.LoadingPages)
			{
                pageLoader.Visibility = ViewStates.Visible;
				pause.Visibility = ViewStates.Gone;
				resume.Visibility = ViewStates.Gone;
				delete.Visibility = ViewStates.Gone;

			    progres.Visibility = ViewStates.Gone;
			}
			else
			{
                pageLoader.Visibility = ViewStates.Gone;
			    progres.Visibility = ViewStates.Visible;

                if (reporter.IsPaused)
				{
					resume.Visibility = ViewStates.Visible;
                    delete.Visibility = ViewStates.Visible;
                    pause.Visibility = ViewStates.Gone;
				}
				else
				{
					pause.Visibility = ViewStates.Visible;
					resume.Visibility = ViewStates.Gone;
					delete.Visibility = ViewStates.Gone;
				}

                // A reporter Progress of 0.42 gives 4200 of the bar's 10000.
                progres.Progress = (int)(10000 * reporter.Progress);
			}
		}
	}
}
