/*
 * A layout for a single's cover whose size follows CoverWidth. Its height is the width times
 * SmallCover.SingleRatio, and the requested height adds one button row. It implements
 * ISingleWidgetUpdateListener only to relay each update to a listener set through SetListener;
 * when no listener is set, updates are dropped.
 */
using System;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.DataModel;
using EvdaLor.Utils;
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Singles
{
    class SingleCoverView : AbsoluteLayout, ISingleWidgetUpdateListener
    {
        private ISingleWidgetUpdateListener listener;
        /// <summary>
        /// This stays zero until CoverWidth is set. Until then Redraw never runs, and the view sets
        /// no size request of its own.
        /// </summary>
        private double coverWidth;

        public SingleCoverView()
        {
        }

        public void SetListener(ISingleWidgetUpdateListener listener)
        {
            this.listener = listener;
        }

        public double CoverWidth
        {
            get { return coverWidth; }
            
            set
            {
                // Changes smaller than one unit are ignored. Starting from 0, setting 0.5 does
                // nothing while 120 redraws; setting 120.4 after that is skipped.
                if (Math.Abs(coverWidth - value) < 1)
                    return;

                coverWidth = value;
                Redraw(value);
            }
        }

        public double CoverHeight
        {
            get;
            private set;
        }

        protected void Redraw(double width)
        {
            // Example: a width of 100 with a ratio of 1.5 gives a CoverHeight of 150 and a
            // HeightRequest of 150 plus ButtonHeight.
            double h = SmallCover.SingleRatio * width;
            CoverHeight = h;

            WidthRequest = width;
            HeightRequest = h + SmallCover.ButtonHeight;
        }

        public void OnWigetChanged(SingleWidget widget)
        {
            // Forwarding stops without error if no listener was set; each relay below follows the
            // same pattern.
            if (listener != null)
                listener.OnWigetChanged(widget);
        }

        public void OnSingleChanged(DataModel.Single single)
        {
            if (listener != null)
                listener.OnSingleChanged(single);
        }

        public void OnRatingChanged(RatingData rating)
        {
            if (listener != null)
                listener.OnRatingChanged(rating);
        }

        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
        {
            if (listener != null)
                listener.OnPriceChanged(inApp, isNew, isPurchased, widget);
        }

        public void OnPurchasedChanged(Models.PurchasedSingle pSingle)
        {
            if (listener != null)
                listener.OnPurchasedChanged(pSingle);
        }

        public void OnReadingStateChanged(ReadingState readingState)
        {
            if (listener != null)
                listener.OnReadingStateChanged(readingState);
        }

        public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
        {
            if (listener != null)
                listener.OnDownloadChanged(reporter, widget);
        }

        public void OnProcessingStateChanged(bool isProcessing)
        {
            if (listener != null)
                listener.OnProcessingStateChanged(isProcessing);
        }
    }
}
