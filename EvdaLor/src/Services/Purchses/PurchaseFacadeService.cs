/*
 * Exposes purchase, price and availability calls to callers and adds follow-up work after success.
 * A successful single purchase invalidates the user's library, and a successful subscription
 * notifies the subscription service. A bundle purchase is passed straight through. The Can checks
 * and bundle info read cached products from InAppManager. Neither Can check calls the remote
 * server.
 */
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services.Purchses
{
    class PurchaseFacadeService
    {
        private readonly IPrivateContentService privateContentService;
        private readonly InAppManager inAppManager;
        private readonly PurchaseService purchaseService;
        private readonly ISubscriptionService subscriptionService;

        public PurchaseFacadeService(IPrivateContentService privateContentService,
            InAppManager inAppManager,
            PurchaseService purchaseService,
            ISubscriptionService subscriptionService)
        {
            this.privateContentService = privateContentService;
            this.inAppManager = inAppManager;
            this.purchaseService = purchaseService;
            this.subscriptionService = subscriptionService;
        }

        public async Task<Response> PurchaseSingleAsync(Single single, int seriesId)
        {
            var response = await purchaseService.PurchaseSingleAsync(single, seriesId);
            if (response.IsSuccess)
            {
                // Runs only after success and is awaited before returning; bundle purchases do not
                // invalidate the library.
                await privateContentService.InvalidateLibrary();
            }
            return response;
        }

        public Task<Response> PurchaseBundleAsync(Bundle bundle)
        {
            return purchaseService.PurchaseBundleAsync(bundle);
        }

        public bool CanPurchaseBundle(Bundle bundle)
        {
            // Reads IsEnabled of the cached entry; an unknown InAppId gives the InApp.NotFound
            // sentinel.
            return inAppManager.GetInApp(bundle.InAppId).IsEnabled;
        }

        public async Task<PurchaseBundleInfo> GetBundlePurchaseInfo(Bundle bundle)
        {
            // Purchase state is looked up by the bundle's own Id, while the product is looked up
            // by its InAppId.
            var isPurchased = await privateContentService.IsPurchased(bundle.Id);
            return new PurchaseBundleInfo(inAppManager.GetInApp(bundle.InAppId), isPurchased);
        }

        public class PurchaseBundleInfo
        {
            public InApp InApp { get; }

            public bool IsPurchased { get; }

            public PurchaseBundleInfo(InApp inApp, bool isPurchased)
            {
                InApp = inApp;
                IsPurchased = isPurchased;
            }
        }

        public async Task<Response> PurchaseSeriesSubscriptionAsync(Subscription subscription)
        {
            var response = await purchaseService.PurchaseSubscriptionAsync(subscription);
            if (response.IsSuccess)
            {
                // Called synchronously, and only when the purchase response succeeded.
                subscriptionService.OnSuccessSubscribe(subscription);
            }
            return response;
        }

        public bool CanPurchaseSeriesSubscription(Subscription subscription)
        {
            // Both the product being enabled and the subscription's own CanSubscribe must hold.
            return inAppManager.GetInApp(subscription.InAppId).IsEnabled && subscription.CanSubscribe;
        }

        public void RegisterSingleToUpdatePrice(Single single)
        {
            inAppManager.RegisterSingleToUpdatePrice(single);
        }
    }
}
