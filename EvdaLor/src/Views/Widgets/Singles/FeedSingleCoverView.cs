/*
 * Shows one feed item as a cover with a single line of text beneath it. A SingleWidgetUpdater is
 * handed the bound widget whenever the binding context changes, and it reports changes back
 * through the listener methods here. Most of those calls go straight to the inner SingleCoverView.
 * The text line is shared by price and reading-state updates, so it shows whichever of the two
 * arrived last, except that a price never replaces it for a purchased item.
 */
using Xamarin.Forms;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Utils;
using EvdaLor.Models;
using EvdaLor.Localization;

namespace EvdaLor.Views.Widgets.Singles
{       
    class FeedSingleCoverView : StackLayout, ISingleWidgetUpdateListener
    {
        private readonly SingleWidgetUpdater updater;
        private readonly SingleCoverView coverView;
        /// <summary>
        /// Text line under the cover; its height is fixed to SmallCover.ButtonHeight rather than
        /// sized to its text.
        /// </summary>
        private readonly ExtLabel stateLabel = new ExtLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = Fonts.MediumFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.LightFont,
            HeightRequest = SmallCover.ButtonHeight,
        };
         
        public FeedSingleCoverView()
        {
            // Zero padding and spacing keep the label directly below the cover in the vertical
            // stack.
            Padding = 0;
            Spacing = 0;

            updater = new SingleWidgetUpdater(this);

            coverView = new SingleCoverView();
            coverView.CoverWidth = FeedLayout.SingleCoverWidth;
            Children.Add(coverView);

            Children.Add(stateLabel); 
    }
         
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A binding context that is not a SingleWidget reaches the updater as null.
            updater.SetData(BindingContext as SingleWidget);
        }

        public void OnWigetChanged(SingleWidget widget)
        {
            coverView.OnWigetChanged(widget); 
        }

        public void OnSingleChanged(Single single)
        {
            coverView.OnSingleChanged(single);  
        }         
        
        public void OnRatingChanged(RatingData rating)
        {
        }
        
        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
        {
            coverView.OnPriceChanged(inApp, isNew, isPurchased, widget);
            // For purchased items the price is skipped, so the label keeps its previous text, such
            // as reading progress.
            if (!isPurchased)
            {
                stateLabel.Text = inApp.Price;
            }
        }

        public void OnPurchasedChanged(PurchasedSingle pSingle)
        {
        }
         
        public void OnReadingStateChanged(ReadingState readingState)
        {
            // This overwrites any price shown earlier, so the label reflects the most recent of
            // the two updates.
            stateLabel.Text =  ReadingProgressConverter.Convert(readingState);
        }

        public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
        {
            coverView.OnDownloadChanged(reporter, widget);
        }

        public void OnProcessingStateChanged(bool isProcessing)
        {
            coverView.OnProcessingStateChanged(isProcessing);
        }
    }
}
