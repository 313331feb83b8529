/*
 * Builds a fixed-size compact tile and acts as a widget update listener: cover, price, download
 * and processing callbacks go first to the embedded SingleCoverView, while the title and state
 * labels are set here. The class holds no updater of its own, so these methods run only when some
 * caller registers the view as a listener. The state label is written by both the price and
 * reading-state callbacks, so for an unpurchased item it shows whichever ran last. Rating and
 * purchase callbacks do nothing.
 */
using Xamarin.Forms;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Utils;
using EvdaLor.Localization;
using EvdaLor.Models;

namespace EvdaLor.Views.Widgets.Singles
{
    /// <summary>
    /// Compact tile: the cover, then a title of up to two lines, then a state label, stacked with
    /// no spacing.
    /// </summary>
    class NoneHeaderCompactView : StackLayout, ISingleWidgetUpdateListener
    { 
        /// <summary>
        /// The cover child, which receives every cover-related callback before any label is
        /// touched.
        /// </summary>
        private readonly SingleCoverView coverView;
        private readonly WrappedTruncatedLabel singlNameLabel = new WrappedTruncatedLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = Fonts.MediumFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.BoldFont,
            MaxLines = 2
        };  
        private readonly ExtLabel stateLabel = new ExtLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = Fonts.MediumFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.LightFont,
        };
         
        /// <summary>
        /// Uses the size for ShelfType.None in the compact variant.
        /// </summary>
        public NoneHeaderCompactView() : this(SmallCover.CoverWidth, 
            HelfHelper.GetWidgetSize(ShelfType.None, true)) {}
        /// <summary>
        /// The size fixes the whole tile's requested width and height, while coverWidth sizes only
        /// the cover, so the two labels stack under the cover inside that requested height.
        /// </summary>
        public NoneHeaderCompactView(double coverWidth, Size size)
        {
            Padding = 0;
            Spacing = 0; 
               
            coverView = new SingleCoverView();     
            coverView.CoverWidth = coverWidth;

            WidthRequest = size.Width;
            HeightRequest = size.Height;
             
            Children.Add(coverView);
            Children.Add(singlNameLabel);          
            Children.Add(stateLabel); 
        }
          
        /// <summary>
        /// Virtual so a subclass can add its own handling; the base only refreshes the cover.
        /// </summary>
        public virtual void OnWigetChanged(SingleWidget widget)
        {
            coverView.OnWigetChanged(widget);
        }

        public virtual void OnSingleChanged(Single single)
        {
            coverView.OnSingleChanged(single); 
            // The single must not be null.
            singlNameLabel.Text = single.Name;
        }         
        
        /// <summary>
        /// Ratings are not shown on this tile.
        /// </summary>
        public virtual void OnRatingChanged(RatingData rating)
        {
        }
        
        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
        {
            coverView.OnPriceChanged(inApp, isNew, isPurchased, widget);
            // The page count is shown only while unpurchased; purchased tiles keep the
            // reading-progress text.
            if (!isPurchased)
            {
                // Reads PagesCount through widget.Data, so both widget and its Data must be
                // non-null whenever an unpurchased price arrives.
                stateLabel.Text = string.Format(AppResources.SinglePagesFormat, widget.Data.PagesCount);
            }
        }

        /// <summary>
        /// Purchase changes are not shown here; the purchased flag reaches the tile through
        /// OnPriceChanged instead.
        /// </summary>
        public void OnPurchasedChanged(PurchasedSingle pSingle)
        {
        }
         
        public void OnReadingStateChanged(ReadingState readingState)
        {
            // Overwrites the label with no purchase check, so it replaces a page count written
            // earlier.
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
