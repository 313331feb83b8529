/*
 * Keeps a listener in step with one SingleWidget by subscribing to change events along a chain.
 * The chain is the widget, its single's data, that single's InApp, its PurchasedSingle and the
 * purchase's download progress reporter. SetData swaps the watched widget: it drops every
 * subscription, subscribes to the new widget and pushes its full current state to the listener. A
 * null widget instead cleans the listener if it implements ICleanable. Later property changes
 * become the matching listener callbacks. Dispose detaches every handler.
 */
using EvdaLor.DataModel;
using EvdaLor.Models;
using System.ComponentModel;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Widgets
{
    internal class SingleWidgetUpdater : System.IDisposable
    {
        private readonly ISingleWidgetUpdateListener listener;

        /// <summary>
        /// Each field holds the exact object currently subscribed to, so the handler can later be
        /// removed from that same instance. Null means nothing is subscribed at that level.
        /// </summary>
        private SingleWidget widget;
        private InApp inApp;
        private PurchasedSingle pSingle;
        private ProgressReporter progressReporter;

        public SingleWidgetUpdater(ISingleWidgetUpdateListener listener)
        {
            this.listener = listener;
        }

        public void SetData(SingleWidget newWidget)
        {
            // Passing the same instance again does nothing, so handlers are not attached twice and
            // the state is not re-sent.
            if (widget != newWidget)
            {
                Unbind();
                Bind(newWidget);
            }
        }

        private void Bind(SingleWidget newWidget)
        {
            if (newWidget == null)
            {
                (listener as ICleanable)?.Clean();
                return;
            }
            widget = newWidget;
            widget.PropertyChanged += OnWidgetPropertyChanged;
            widget.Data.PropertyChanged += OnSinglePropertyChanged;

            var single = widget.Data;
            listener.OnWigetChanged(widget);
            listener.OnProcessingStateChanged(widget.IsProcessing);
            listener.OnSingleChanged(single);
            listener.OnPriceChanged(single.InApp ?? InApp.NotFound, single.IsNovel, single.PurchasedSingle != null, widget);
            listener.OnRatingChanged(single.Rating);

            // This must run after the widget field is set, because it reads widget.Data. It sends
            // another price update carrying the purchased flag it derives itself.
            RebindPurchasedSingle();

            inApp = single.InApp;
            if (inApp != null)
            {
                inApp.PropertyChanged += OnInAppPropertyChanged;
            }
        }

        /// <summary>
        /// Every step is null-guarded and nulls its field afterwards, so calling Unbind when
        /// nothing is bound, or twice, does nothing.
        /// </summary>
        private void Unbind()
        {
            if (progressReporter != null)
            {
                progressReporter.ProgressReported -= OnProgressReporterReported;
                progressReporter = null;
            }
            if (pSingle != null)
            {
                pSingle.PropertyChanged -= OnPurchasedSinglePropertyChanged;
                pSingle = null;
            }
            if (widget != null)
            {
				widget.Data.PropertyChanged -= OnSinglePropertyChanged;
				widget.PropertyChanged -= OnWidgetPropertyChanged;
				widget = null;
            }
            if (inApp != null)
            {
                inApp.PropertyChanged -= OnInAppPropertyChanged;
                inApp = null;
            }
        }

        private void OnWidgetPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(SingleWidget.IsProcessing))
            {
                listener.OnProcessingStateChanged(((SingleWidget) sender).IsProcessing);
            }
        }

        private void OnProgressReporterReported(object sender, System.EventArgs eventArgs)
        {
            listener.OnDownloadChanged(progressReporter, widget);
        }

        private void OnPurchasedSinglePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if(args.PropertyName == nameof(PurchasedSingle.ReadingState))
            { 
                listener.OnReadingStateChanged(pSingle.ReadingState);
            }
            // When the purchase's DownloadProgress is replaced, the handler moves from the old
            // reporter to the new one. The listener is then told, with null if the progress is
            // gone.
            if(args.PropertyName == nameof(PurchasedSingle.DownloadProgress))
            {
                if (progressReporter != null)
                {
                    progressReporter.ProgressReported -= OnProgressReporterReported;
                }
                progressReporter = pSingle.DownloadProgress;
                if (progressReporter != null)
                {
                    progressReporter.ProgressReported += OnProgressReporterReported;
                }
                listener.OnDownloadChanged(progressReporter, widget);
            }
        }

        private void OnSinglePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            var single = widget.Data;
            // The old InApp is unsubscribed before the price update, and the handler is then
            // attached to the new value if there is one.
            if (args.PropertyName == nameof(Single.InApp))
            {
                if (inApp != null)
                {
                    inApp.PropertyChanged -= OnInAppPropertyChanged;
                }
                listener.OnPriceChanged(single.InApp ?? InApp.NotFound, widget.IsNew, single.PurchasedSingle != null, widget);
                inApp = single.InApp;
                if (inApp != null)
                {
                    inApp.PropertyChanged += OnInAppPropertyChanged;
                }
            }
            if (args.PropertyName == nameof(Single.Rating))
            {
                listener.OnRatingChanged(single.Rating);
            }
            if (args.PropertyName == nameof(Single.PurchasedSingle))
            {
                RebindPurchasedSingle();
            }
        }

        private void OnInAppPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The purchased flag comes from the tracked pSingle field rather than from the single.
            listener.OnPriceChanged((InApp) sender, widget.IsNew, pSingle != null, widget);
        }

        /// <summary>
        /// This drops the old reporter and purchase subscriptions and picks up the current
        /// PurchasedSingle. It always reports the price with the new purchased flag. When a
        /// purchase exists, it also reports the purchase and its reading state. When that purchase
        /// has a reporter, it subscribes and reports download progress.
        /// </summary>
        private void RebindPurchasedSingle()
        {
            var single = widget.Data;
            if (progressReporter != null)
            {
                progressReporter.ProgressReported -= OnProgressReporterReported;
                progressReporter = null;
            }
            if (pSingle != null)
            {
                pSingle.PropertyChanged -= OnPurchasedSinglePropertyChanged;
            }
            pSingle = single.PurchasedSingle;
            listener.OnPriceChanged(single.InApp ?? InApp.NotFound, widget.IsNew, pSingle != null, widget);
            if (pSingle != null)
            {
                progressReporter = pSingle.DownloadProgress;
                pSingle.PropertyChanged += OnPurchasedSinglePropertyChanged;
                listener.OnPurchasedChanged(pSingle);
                listener.OnReadingStateChanged(pSingle.ReadingState);
            }
            if (progressReporter != null)
            {
                progressReporter.ProgressReported += OnProgressReporterReported;
                listener.OnDownloadChanged(progressReporter, widget);
            }
        }

        /// <summary>
        /// Dispose only unbinds, leaving the listener alone; SetData can still bind a new widget
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Unbind();
        }
    }
}
