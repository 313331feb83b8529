/*
 * Displays one item of an expanded library accordion: its number, a new badge, its name, a price,
 * size or download status, and a DuwnloadButton. UpdateData hands the bound SingleWidget to a
 * SingleWidgetUpdater created with this cell as its listener. The ISingleWidgetUpdateListener
 * methods below set the texts, commands and button state. PopulateLayout pins these parts to the
 * four corners of a FrameLayout and lays a details button over the left side.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Droid.Widgets.SingleCells
{
	class AccordionSingleLibraryCell : FrameLayout, ICellView, ISingleWidgetUpdateListener
    {
        private readonly TextView numberView;
		private readonly TextView novelyView;
		private readonly TextView infoView;
		private readonly TextView singleNameView;
		private readonly FadeButton detailsButtonView;
        private readonly DuwnloadButton buttonView;
		private readonly SingleWidgetUpdater updater;

        public AccordionSingleLibraryCell (Context context) : base(context)
		{
			numberView = new  TextView(context)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
				Typeface = Themes.Bold
			};

		    numberView.SetTextColor(Themes.DarkFontColor);
		    numberView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);

		    novelyView = new TextView(context)
		    {
                Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                Typeface = Themes.Bold,
		        Text = AppResources.Novely
		    };

		    novelyView.SetTextColor(Themes.WhiteFontColor);
		    novelyView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
            novelyView.SetBackgroundColor(Themes.GreenNormalColor);

			singleNameView = new TextView(context)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
				Typeface = Themes.Light,
			    Ellipsize = TextUtils.TruncateAt.Middle
            };

		    singleNameView.SetTextColor(Themes.DarkFontColor);
		    singleNameView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);

			infoView = new  TextView(context)
			{
				Gravity = GravityFlags.Center,
				Typeface = Themes.Light
			};
            
            infoView.SetTextColor(Themes.DarkFontColor);
		    infoView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);

            buttonView = new DuwnloadButton(context);
            // Starts in the not-purchased state, but no buy command is attached until SetCommands
            // has run and a later SetState call reapplies the state.
            buttonView.SetState(DuwnloadButton.State.NotPurchased);

            detailsButtonView = new FadeButton(context);

		    // The updater holds this cell as its listener and is disposed together with the cell.
		    updater = new SingleWidgetUpdater(this);
		}

        public void PopulateLayout()
        {
			SetBackgroundColor(Themes.ReviewBackColor);
			SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

            var w = SubPage.Width.ToPixels() - 2 * Themes.Spacing;
		    // Padding of Spacing on all sides leaves an inner height of 11% of SubPage.Width; ch
		    // is the text row height, and bh and bw are the button height and width.
		    var h = (SubPage.Width * 0.11).ToPixels()+2*Themes.Spacing;
		    var ch = (SubPage.Width * 0.05).ToPixels();
		    var bh = (SubPage.Width * 0.06).ToPixels();
		    var bw = (SubPage.Width * 0.242).ToPixels();
			var iw = (SubPage.Width * 0.58).ToPixels();

            MinimumWidth = w;
            MinimumHeight = h;

		    var information = new LinearLayout(Context)
		    {
		        Orientation = Orientation.Horizontal
		    };

		    information.AddView(numberView, LayoutParams.WrapContent, ch);
		    information.AddView(Themes.GetSpaceView(Context, Themes.Spacing/2, true));
            information.AddView(novelyView, LayoutParams.WrapContent, ch);

            // A TopMargin of (bh-ch)/2 centres the number row against the taller button: with bh
            // at 60 px and ch at 50 px, the row starts 5 px down.
            AddView(information, new LayoutParams(iw,ch){Gravity = GravityFlags.Top | GravityFlags.Left,TopMargin  = (bh-ch)/2});

			AddView(this.buttonView, new LayoutParams(bw, bh) { Gravity = GravityFlags.Top | GravityFlags.Right});

		    AddView(this.singleNameView, new LayoutParams(iw, ch) { Gravity = GravityFlags.Bottom | GravityFlags.Left });

			AddView(this.infoView, new LayoutParams(bw, ch) { Gravity = GravityFlags.Bottom | GravityFlags.Right});

			// Added last, so it lies over the number and name across the left iw width and takes
			// the taps there.
			AddView(this.detailsButtonView, new LayoutParams(iw, h - 2 * Themes.Spacing) { Gravity = GravityFlags.Left});
        }

		public void  UpdateData(object data)
		{
			updater.SetData((EvdaLor.ViewModels.Widgets.SingleWidget)data);
		}

        #region ISingleWidgetUpdateListener

		public void OnWigetChanged(SingleWidget widget)
		{
			// The arguments go in the order download, delete, pause, buy, matching SetCommands.
			buttonView.SetCommands(widget.DownloadCommand, widget.DeleteCommand, widget.PauseCommand,widget.BuyCommand);
			detailsButtonView.Command = widget.NavigateToContentCommand;
		    numberView.Text = widget.NumberString;
		}

		public void OnSingleChanged(Single single)
		{
            singleNameView.Text = single.Name;
		}

				
		public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
		{
            // Unpurchased items show the price and a buy button whose enabled state follows
            // inApp.IsEnabled; purchased ones show the file size and a download button.
            if (!isPurchased)
            {
				infoView.Text = inApp.Price;
				buttonView.SetState(DuwnloadButton.State.NotPurchased, inApp.IsEnabled);
			}
            else
            {
				infoView.Text = widget.FilesSize;
				buttonView.SetState(DuwnloadButton.State.None);
            }

			// Invisible rather than Gone keeps the badge's space in the row.
			novelyView.Visibility = isNew ? ViewStates.Visible : ViewStates.Invisible;
		}
		
		public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
		{
			// Complete and None both show the file size; Paused switches the button to resume and
			// delete; Waiting and InProgress show the percentage.
			switch (reporter.State)
            {
			    case ProgressState.Complete:
			        buttonView.SetState(DuwnloadButton.State.Downloaded);
			        infoView.Text = widget.FilesSize;
			        break;
			    case ProgressState.None:
			        buttonView.SetState(DuwnloadButton.State.None);
			        infoView.Text = widget.FilesSize;
			        break;
			    case ProgressState.Paused:
			        buttonView.SetState(DuwnloadButton.State.Paused);
			        infoView.Text = AppResources.DownloadPaused;
			        break;
			    case ProgressState.Waiting:
			    // Waiting is shown the same way as downloading, with a Pause button and a
			    // percentage.
			    case ProgressState.InProgress:
			        buttonView.SetState(DuwnloadButton.State.Downloading);
			        infoView.Text = string.Format(AppResources.DownloadFormat, reporter.Progress);
			        break;
			}
		}

		public void OnProcessingStateChanged(bool isProcessing)
        {
			buttonView.SetProcessing(isProcessing);
        }

		/// <summary>
		/// Rating, purchase and reading-state changes leave this cell unchanged.
		/// </summary>
		public void OnRatingChanged(RatingData rating)
		{
		    
		}

        public void OnPurchasedChanged(PurchasedSingle pSingle)
        {
            
        }

        public void OnReadingStateChanged(ReadingState readingState)
        {
            
        }

        #endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// The updater is disposed only when disposing is true.
			if (disposing)
				updater.Dispose();
		}
	}
}
