/*
 * Runs single, bundle and subscription purchases through one shared sequence, and an async lock
 * lets only one purchase run at a time. In that sequence the product is checked, a server
 * transaction is begun on the thread pool, the native store purchase is run, and on store failure
 * the server transaction is cancelled. A store success is tracked with the analytics service and
 * then committed through the native service. Each wrapper looks up its product by InAppId and
 * builds the server request as a lambda that runs later, inside the lock.
 */
using System.Threading.Tasks;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Utils;
using Bundle = EvdaLor.DataModel.Bundle;
using Subscription = EvdaLor.DataModel.Subscription;

namespace EvdaLor.Services.Purchses
{
    class PurchaseService
    {
        private readonly IRemoteRepository remoteRepository;
        private readonly InAppManager inAppManager;
        private readonly INativePurchaseService nativePurchaseService;
        private readonly IAppsFlyer appsFlyer;
        /// <summary>
        /// One lock for all purchase kinds, so a second purchase waits until the first has
        /// finished.
        /// </summary>
        private readonly AsyncLock locker = new AsyncLock();

        public PurchaseService(IRemoteRepository remoteRepository, InAppManager inAppManager,
            INativePurchaseService nativePurchaseService, IAppsFlyer appsFlyer)
        {
            this.remoteRepository = remoteRepository;
            this.inAppManager = inAppManager;
            this.nativePurchaseService = nativePurchaseService;
            this.appsFlyer = appsFlyer;
        }

        public Task<Response> PurchaseSingleAsync(Single single, int seriesId)
        {
            var inApp = inAppManager.GetInApp(single.InAppId);
            // The lambda captures the same inApp that is checked below, so the server request uses
            // the id of the product that was validated.
            return PurchaseAsync(inApp, () => remoteRepository.PurchaseSingle(single.Id, seriesId, inApp.Id));
        }

        public Task<Response> PurchaseBundleAsync(Bundle bundle)
        {
            var inApp = inAppManager.GetInApp(bundle.InAppId);
            return PurchaseAsync(inApp, () => remoteRepository.PurchaseBundle(bundle.Id, inApp.Id));
        }

        public Task<Response> PurchaseSubscriptionAsync(Subscription subscription)
        {
            var inApp = inAppManager.GetInApp(subscription.InAppId);
            return PurchaseAsync(inApp, () => remoteRepository.PurchaseSubscription(subscription.SubscriptionType, subscription.SeriesId, inApp.Id));
        }

        private async Task<Response> PurchaseAsync(InApp inApp, System.Func<Response<PaymentTransaction>> beginTransationRequest)
        {
            using (await locker.LockAsync())
            {
                if (inApp == null)
                {
                    return Response.Error(AppResources.PurchaseNotFound);
                }

                if (!inApp.IsEnabled)
                {
                    return Response.Error(AppResources.PurchaseDisabled);
                }

                // A failed begin response is returned unchanged, so the caller sees the server's
                // own error.
                var beginResponse = await Task.Run(beginTransationRequest);
                if (!beginResponse.IsSuccess)
                {
                    return beginResponse;
                }

                // Free products take a synchronous path that is given only the server transaction
                // id; paid ones go through the store with the product's TierId.
                var marketResult = inApp.IsFree
                    ? nativePurchaseService.FreePurchase(beginResponse.Data.TransactionId)
                    : await nativePurchaseService.Purchase(inApp.TierId, beginResponse.Data.TransactionId);

                if (!marketResult.IsSuccess)
                {
                    // если покупка не выполнена, то отмениаем транзакцию на сервере
                    await Task.Run(() => remoteRepository.CancelPaymentTransaction(beginResponse.Data.TransactionId));
                    return Response.Error();
                }
                // Tracking happens before the commit, so a purchase is tracked even when the
                // commit then fails.
                appsFlyer.TrackPurchase(inApp.Price, inApp.Currency, inApp.TierId, beginResponse.Data.TransactionId);
                var result = await nativePurchaseService.CommitAsync(marketResult);
                if (result)
                {
                    return Response.Success();
                }
                // This error means the store purchase succeeded but the commit returned false.
                return Response.Error(AppResources.PurchaseCommitServerError);
            }
        }
    }
}
