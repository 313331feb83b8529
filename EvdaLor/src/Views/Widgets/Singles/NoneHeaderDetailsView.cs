/*
 * Builds a fixed-size details tile on an AbsoluteLayout with three children: a left stack of the
 * cover and state label, a right stack of text, and a FadeButton laid exactly over the right
 * stack. As a widget update listener it forwards cover-related callbacks to SingleCoverView and
 * fills the labels from the single and the widget; the overlay's command is rebound on every
 * widget change. The description's line budget is set once in the constructor and then only
 * reduced by InserView, so each inserted view lowers the budget that remains after earlier
 * inserts. Rating and purchase callbacks do nothing.
 */
using Xamarin.Forms;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.Models;
using EvdaLor.Localization;

namespace EvdaLor.Views.Widgets.Singles
{
    using General = EvdaLor.Const.General;

    /// <summary>
    /// Details tile: cover and state label on the left; title, series, description and "read more"
    /// on the right. A transparent button covers the right side and navigates.
    /// </summary>
    class NoneHeaderDetailsView : AbsoluteLayout, ISingleWidgetUpdateListener
    {  
        /// <summary>
        /// Kept as a field so InserView can reach the right column after construction.
        /// </summary>
        private StackLayout rightLayout;
        private readonly SingleCoverView coverView = new SingleCoverView();
        private readonly WrappedTruncatedLabel singlNameLabel = new WrappedTruncatedLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = Fonts.MediumFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.BoldFont,
            HeightRequest = SmallCover.SingleNameHeight,
            MaxLines = 2
        };  
        private readonly ExtLabel stateLabel = new ExtLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.End,
            FontSize = Fonts.MediumFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.LightFont,
            HeightRequest = SmallCover.ButtonHeight,
        };
        private readonly ExtLabel inSeriesNameLabel = new ExtLabel {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = Fonts.LargeFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.LightFont,
        };
        private readonly WrappedTruncatedLabel descriptoinLabel = new WrappedTruncatedLabel
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Start,
            FontSize = Fonts.SmallFontSize,
            TextColor = Themes.DarkFontColor,
            FontFamily = Fonts.RegularFont
        };
        /// <summary>
        /// EndAndExpand takes the spare vertical space in the right column and pushes this button
        /// to its bottom.
        /// </summary>
        private readonly TextDisclosureButton readMore = new TextDisclosureButton {
            Text = AppResources.ReadMore,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.EndAndExpand,
        };
        private readonly FadeButton fadeButton = new FadeButton();
           
        public NoneHeaderDetailsView() : this(SmallCover.CoverWidth, 
            HelfHelper.GetWidgetSize(ShelfType.None, false)) { }
        public NoneHeaderDetailsView(double coverWidth, Size size)
        {
            Padding = 0;
            // Phones allow one more description line; narrow phones of 320 width or less lose one
            // again.
            descriptoinLabel.MaxLines = General.IsPhone ? 10 : 9;
            // For example, a phone 320 wide gets 10 - 1 = 9 lines, the same as a non-phone.
            if (General.IsPhone && General.Width <= 320)
            {
                descriptoinLabel.MaxLines--;
            }
               
            var flow = new StackLayout
            {
                Padding = 0,
                Spacing = 0
            };

            // The left padding separates the text from the cover; the HalfSpacing gap is also
            // counted in InserView's line arithmetic.
            rightLayout = new StackLayout
            {
                Padding = new Thickness(General.Spacing,0,0,0),
                Spacing = General.HalfSpacing
            };
              
            coverView.CoverWidth = coverWidth;

            flow.Children.Add(coverView);
            flow.Children.Add(stateLabel);
            rightLayout.Children.Add(singlNameLabel);
            rightLayout.Children.Add(inSeriesNameLabel);
            rightLayout.Children.Add(descriptoinLabel);
            rightLayout.Children.Add(readMore);
               
            WidthRequest = size.Width;
            HeightRequest = size.Height;
            // Column rectangles split the width: with width 300 and coverWidth 100, the left
            // column spans 0 to 100 and the right column and overlay get the remaining 200.
            Children.Add(flow, new Rectangle(0, 0, coverWidth, size.Height));
            // The fade button is added last so it sits on top of the right column and takes its
            // taps.
            Children.Add(rightLayout, new Rectangle(coverWidth, 0, size.Width - coverWidth, size.Height));
            Children.Add(fadeButton, new Rectangle(coverWidth, 0, size.Width - coverWidth, size.Height));
        }

        /// <summary>
        /// Index 2 relies on the title and series labels being the first two children; a second
        /// insert also goes to index 2, so it lands above the first inserted view.
        /// </summary>
        protected void InserView(View view)
        {
            // Inserts after the title and series labels, so the view lands just above the
            // description.
            rightLayout.Children.Insert(2, view);
            // Takes away description lines for the inserted height. For example, a height of 40
            // with spacing 4 and font size 12 gives (int)(0.75 * 48 / 12) = 3 lines.
            var linesCount = (int)(0.75 * (view.HeightRequest + 2 * rightLayout.Spacing) / descriptoinLabel.FontSize);
            // The subtraction accumulates, so two inserts each take their own lines from the
            // remaining budget.
            descriptoinLabel.MaxLines -= linesCount;
        }
         
        public virtual void OnWigetChanged(SingleWidget widget)
        {
            coverView.OnWigetChanged(widget);
              
            // widget must be non-null here, since its properties are read without a check.
            inSeriesNameLabel.Text = widget.InSeriesName; 
            // Rebinding on each widget change points taps on the right column at the current
            // widget's navigation command.
            fadeButton.Command = widget.NavigateToContentCommand;
        }

        public virtual void OnSingleChanged(Single single)
        {
            coverView.OnSingleChanged(single); 
             
            singlNameLabel.Text = single.Name;
            // The label cuts the description to the current MaxLines, which InserView may already
            // have reduced.
            descriptoinLabel.Text = single.Description;
        }         
        
        public virtual void OnRatingChanged(RatingData rating)
        {
        }
         
        /// <summary>
        /// Unpurchased issues show the page count; purchased ones keep the reading-progress text.
        /// </summary>
        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
        {
            coverView.OnPriceChanged(inApp, isNew, isPurchased, widget);
            // The purchased flag decides whether the page count may overwrite the state label at
            // all.
            if (!isPurchased)
            {
                // The widget's Data must be set here.
                stateLabel.Text = string.Format(AppResources.SinglePagesFormat, widget.Data.PagesCount);
            }
        }

        public void OnPurchasedChanged(PurchasedSingle pSingle)
        {
        }
         
        public void OnReadingStateChanged(ReadingState readingState)
        {
            // Written with no purchase check, so for an unpurchased item the label keeps whichever
            // of this and the page count arrived last.
            stateLabel.Text =  ReadingProgressConverter.Convert(readingState);
        }

        public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
        {
            coverView.OnDownloadChanged(reporter, widget);
        }

        public void OnProcessingStateChanged(bool isProcessing)
        {
            // Only the cover shows processing state; the labels stay as they are.
            coverView.OnProcessingStateChanged(isProcessing);
        }
    }
}
