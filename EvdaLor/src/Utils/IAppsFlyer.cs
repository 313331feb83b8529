/*
 * Contracts for reading the app store receipt, and for AppsFlyer user id, metrics and purchase
 * tracking.
 */
namespace EvdaLor.Utils
{
	interface IAppStoreReceiptProvider
	{
		ReceiptRequest GetApplicationReceipt();
	}

	interface IAppsFlyer
	{
		void SetUserId(int userId);

		AppsFlyerMetrics GetMetrics();

		void TrackPurchase(string price, string currency, string productId, string contentId);
	}
}
