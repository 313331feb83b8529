/*
 * Listener contract for changes around a single widget. Each callback carries one changed value:
 * the widget, the single, its rating, the in-app price with new and purchased flags, the purchase,
 * the reading state, the download reporter, or the processing flag.
 */
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Widgets
{
	interface ISingleWidgetUpdateListener
	{
		void OnWigetChanged(SingleWidget widget);
		void OnSingleChanged(Single single);
		void OnRatingChanged(RatingData rating);
		void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget);
		void OnPurchasedChanged(PurchasedSingle pSingle);
		void OnReadingStateChanged(ReadingState readingState);
		void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget);
		void OnProcessingStateChanged(bool isProcessing);
	}
}
