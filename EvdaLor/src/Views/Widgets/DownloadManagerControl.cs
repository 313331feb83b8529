/*
 * Overlays a progress bar and stop, pause and resume buttons for one download and keeps the
 * control hidden until download data is present. It runs in one of two modes. With bindings, it
 * reads a SingleWidget binding context, and setting PurchasedSingle ties the control's visibility
 * to ShowControl. With withoutBindings true (the parameterless constructor), the caller wires
 * commands through Bind and UnBind and pushes progress through UpdateState. In both modes, pause
 * shows while the download is not paused, and resume and stop show only while it is paused.
 */
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.Models;

using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using ImageButton = EvdaLor.Controls.ImageButton;

namespace EvdaLor.Views.Widgets
{
	class DownloadManagerControl : AbsoluteLayout
    {
		readonly ProgressBar progress = new ProgressBar ();
        readonly ImageButton stopButton = new ImageButton { NormalColor = Color.Transparent };
        readonly ImageButton pauseButton = new ImageButton { NormalColor = Color.Transparent };
        readonly ImageButton resumeButton = new ImageButton { NormalColor = Color.Transparent };
        /// <summary>
        /// When true, no bindings are created, and Bind and UpdateState are the only way to fill in
        /// the control.
        /// </summary>
        private readonly bool withoutBindings;

        public DownloadManagerControl() : this(true)
        {

        }

        public DownloadManagerControl(bool withoutBindings)
        {
            this.withoutBindings = withoutBindings;
            // Stays hidden until the PurchasedSingle callback or UpdateState makes it visible.
            IsVisible = false;
            stopButton.ImageSource = ImageSource.FromFile ("btn_cancel.png");
            pauseButton.ImageSource = ImageSource.FromFile ("btn_pause.png");
			resumeButton.ImageSource = ImageSource.FromFile ("btn_resume.png");

			if (!withoutBindings)
			{
				// Binding PurchasedSingle fires the property-changed callback below, which sets up
				// the IsVisible binding for the whole control.
				this.SetBinding(PurchasedSingleProperty, (SingleWidget w) => w.Data.PurchasedSingle);
				progress.SetBinding(ProgressBar.ProgressProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.Progress);
				stopButton.SetBinding(ImageButton.CommandProperty, (SingleWidget w) => w.DeleteCommand);
				pauseButton.SetBinding(ImageButton.CommandProperty, (SingleWidget w) => w.PauseCommand);
				resumeButton.SetBinding(ImageButton.CommandProperty, (SingleWidget w) => w.DownloadCommand);

                // Both converters compare the state with ProgressState.Paused, so exactly one of
                // pause and resume is visible, and stop follows resume.
                pauseButton.SetBinding(IsVisibleProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.State, converter: NotPausedConverter);
                resumeButton.SetBinding(IsVisibleProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.State, converter: PausedConverter);
                stopButton.SetBinding(IsVisibleProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.State , converter: PausedConverter);
            }

            // With AbsoluteLayoutFlags.All every value is a fraction of the control's size, so the
            // buttons span the top 90 percent. The bar, at y 1 with height 0.15, starts at 85
            // percent of the height and overlaps the lowest 5 percent of the buttons.
            Children.Add(stopButton, new Rectangle(0.95, 0, 0.4, 0.9), AbsoluteLayoutFlags.All);
            Children.Add(resumeButton, new Rectangle(0.05, 0, 0.4, 0.9), AbsoluteLayoutFlags.All);
            Children.Add(pauseButton, new Rectangle(0.5, 0, 0.4, 0.9), AbsoluteLayoutFlags.All);
			Children.Add(progress, new Rectangle(0,1,1,0.15), AbsoluteLayoutFlags.All);
		}

        /// <summary>
        /// Static initializers run before any instance constructor, so both converters exist when
        /// the constructor binds to them.
        /// </summary>
        static readonly IValueConverter NotPausedConverter = new NotEqualsToTrue {Parameter = ProgressState.Paused};
        static readonly IValueConverter PausedConverter = new EqualsToTrue {Parameter = ProgressState.Paused};

        /// <summary>
        /// A non-null value replaces any IsVisible binding with one to ShowControl, whose path
        /// starts from the SingleWidget binding context, not from the new value. A null value
        /// removes that binding and hides the control.
        /// </summary>
        public static readonly BindableProperty PurchasedSingleProperty =
            BindableProperty.Create((DownloadManagerControl c)=>c.PurchasedSingle, null, BindingMode.OneWay,null,
               (b,o,n)=>
               {
                   var self = (DownloadManagerControl) b;
                   if (n!=null)
                   {
                       self.RemoveBinding(IsVisibleProperty);
                       self.SetBinding(IsVisibleProperty, (SingleWidget w) => w.Data.PurchasedSingle.DownloadProgress.ShowControl);
                   }
                   else
                   {
                       self.RemoveBinding(IsVisibleProperty);
                       self.IsVisible = false;
                   }
               });

        public PurchasedSingle PurchasedSingle
        {
            get { return (PurchasedSingle)GetValue(PurchasedSingleProperty); }
            set { SetValue(PurchasedSingleProperty, value); }
        }

        /// <summary>
        /// Sets only the button commands; progress and visibility still come from UpdateState.
        /// </summary>
        public void Bind(SingleWidget widget)
        {
            stopButton.Command = widget.DeleteCommand;
            pauseButton.Command = widget.PauseCommand;
            resumeButton.Command = widget.DownloadCommand;
        }

        /// <summary>
        /// With the commands cleared, the buttons no longer invoke the previous widget's commands.
        /// </summary>
        public void UnBind()
        {
            stopButton.Command = null;
            pauseButton.Command = null;
            resumeButton.Command = null;
        }

        /// <summary>
        /// A null reporter hides the whole control and leaves the children's values as they were.
        /// Otherwise it sets the same button visibility as the bound converters, and ShowControl
        /// decides the control's own visibility.
        /// </summary>
        public void UpdateState(ProgressReporter reporter)
        {
            if (reporter==null)
            {
                IsVisible = false;
                return;
            }
            progress.Progress = reporter.Progress;
            pauseButton.IsVisible = !reporter.IsPaused;
            resumeButton.IsVisible = reporter.IsPaused;
            stopButton.IsVisible = reporter.IsPaused;
            IsVisible = reporter.ShowControl;
        }
    }
}
