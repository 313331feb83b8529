/*
 * Handles in-app purchases on Android through Xamarin.InAppBilling and keeps a local record of
 * each purchase until the backend confirms it. PurchaseService is the entry point: Purchase first
 * settles any purchases the store still holds unconsumed, then buys through a new PurchaseFlow,
 * stores a PurchaseTransaction locally and returns a PurchaseResult. Commits go through
 * PurchaseCommiter, which calls CommitAsync; a confirmed commit deletes the local record and
 * consumes the store token. Each PurchaseFlow owns one billing connection for one operation, turns
 * the connect and billing events into a Task, and tears itself down on the first success or
 * failure. One minute after construction, a one-shot timer re-queues stored transactions and
 * sweeps unconsumed purchases.
 */
namespace EvdaLor.Droid.Infrastructure
{
    using System.Linq;
    using Android.App;
    using Android.Content;
    using EvdaLor.DataModel;
    using EvdaLor.Models;
    using EvdaLor.Services;
    using EvdaLor.Utils;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using EvdaLor.Services.Purchses;
    using EvdaLor.API;
    using Xamarin.InAppBilling;
    using System.Collections.Generic;
    using Exception = System.Exception;
    using String = System.String;

    /// <summary>
    /// Serves both native purchase interfaces. The local repository is the durable queue of
    /// purchases that the backend has not yet confirmed.
    /// </summary>
    internal class PurchaseService : INativePurchaseService, INativeInAppsProvider
    {
        /// <summary>
        /// Each PurchaseFlow subscribes to this activity's ActivityResult, so billing results from
        /// the store UI can reach the connection.
        /// </summary>
        private readonly MainActivity activity;
        private readonly ILocalRepository local;
        private readonly IRemoteRepository remote;
        /// <summary>
        /// Built with CommitAsync as its callback, so everything queued with Enque is committed
        /// through this class.
        /// </summary>
        private readonly PurchaseCommiter commiter;

        public PurchaseService(MainActivity activity, ILocalRepository local, IRemoteRepository remote)
        {
            this.activity = activity;
            this.local = local;
            this.remote = remote;

            // Must be created before the timer below runs, because the timer's callback enqueues
            // into it.
            commiter = new PurchaseCommiter(CommitAsync);

            // Returning false from the callback stops the Xamarin.Forms timer, so this runs once,
            // one minute after construction. It is not repeated.
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                // Records stored by CreatePurchseTransaction survive restarts. Reading them here
                // re-queues purchases whose commit never succeeded.
                var toCommit = local.GetAll<PurchaseTransaction>();

                if (toCommit == null)
                    return false;

                foreach (var trans in toCommit)
                {
                    commiter.Enque(CreatePurchaseResult(trans));
                }

                // The returned Task is not awaited. The sweep runs in the background after the
                // timer callback returns.
                ProcessUnconsumedPurchases();

                return false;
            });
        }

        /// <summary>
        /// Wraps one billing operation. Each public *Task method creates a completion source, hooks
        /// a handler to OnConnected and connects. The handler does the work and ends through
        /// Success or Fail, which detach ResultHandler and dispose the connection. Every caller in
        /// this class creates a new instance per operation, so at most one of the four completion
        /// sources is non-null when Fail runs.
        /// </summary>
        class PurchaseFlow
        {
            private readonly InAppBillingServiceConnection connection;
            private readonly MainActivity activity;

            private string productId;
            private string transactionId;
            private Purchase toConsume;
            private string tokenToConsume;
            /// <summary>
            /// Filled by UpdatePriceTask. OnConnectedUpdate writes prices back into these same
            /// InApp objects, so the caller's items are changed in place.
            /// </summary>
            private List<InApp> toupdate;

            /// <summary>
            /// Lets only the first Fail disconnect and dispose. Later failure events skip that
            /// teardown.
            /// </summary>
            private bool isFailed;

            /// <summary>
            /// These stay null until their operation starts. Fail relies on the null-conditional
            /// calls to complete only the source that exists.
            /// </summary>
            private TaskCompletionSource<Response<IList<Purchase>>> unconsumed = null;
            private TaskCompletionSource<bool> consume = null;
            private TaskCompletionSource<bool> prices = null;
            private TaskCompletionSource<Response<Purchase>> purchaseSingle = null;

            public PurchaseFlow(MainActivity activity)
            {
                connection = new InAppBillingServiceConnection(activity, "YOUR_GOOGLE_PLAY_LICENSE_KEY");
                this.activity = activity;
                // Activity results are forwarded so that a purchase started by BuyProduct can
                // finish. Success and Fail remove this subscription again.
                activity.ActivityResult += ResultHandler;

                connection.OnDisconnected += OnDisconnected;
                // Any billing error from the connection ends the whole flow through Fail.
                connection.OnInAppBillingError += OnInAppBillingError;
            }

            public Task<Response<IList<Purchase>>> UnconsumedTask()
            {
                unconsumed = new TaskCompletionSource<Response<IList<Purchase>>>();

                connection.OnConnected += OnConnectedUnconsumed;

                connection.Connect();

                return unconsumed.Task;
            }

            /// <summary>
            /// Exactly one of toConsume and tokenToConsume is set per instance. OnConsumeConnected
            /// prefers the Purchase object when it is present.
            /// </summary>
            public Task<bool> ConsumeTask(Xamarin.InAppBilling.Purchase purchase)
            {
                consume = new TaskCompletionSource<bool>();

                toConsume = purchase;

                connection.OnConnected += OnConsumeConnected;;

                connection.Connect();

                return consume.Task;
            }

            public Task<bool> ConsumeTask(string token)
            {
                consume = new TaskCompletionSource<bool>();

                tokenToConsume = token;

                connection.OnConnected += OnConsumeConnected;;

                connection.Connect();

                return consume.Task;
            }

            public Task<Response<Purchase>> BuyTask(string productId, string transactionId)
            {
                purchaseSingle = new TaskCompletionSource<Response<Purchase>>();
                this.productId = productId;
                this.transactionId = transactionId;

                connection.OnConnected += OnConnectedBuy;

                connection.Connect();

                return purchaseSingle.Task;
            }

            /// <summary>
            /// An empty product list completes at once with false and never opens a connection.
            /// </summary>
            public Task<bool> UpdatePriceTask(IEnumerable<InApp> products)
            {
                toupdate = products.ToList();

                if (toupdate.Count == 0)
                    return Task.FromResult(false);

                prices = new TaskCompletionSource<bool>();

                connection.OnConnected += OnConnectedUpdate;

                connection.Connect();

                return prices.Task;
            }

            /// <summary>
            /// Teardown errors are only logged. The finally block still completes the caller's
            /// task, so a failing Disconnect or Dispose cannot leave it waiting forever.
            /// </summary>
            private void Success<T>(TaskCompletionSource<Response<T>> source, T result)
            {
                try
                {
                    activity.ActivityResult -= ResultHandler;
                    connection.Disconnect();
                    connection.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString(), "Success");
                }
                finally
                {
                    source.TrySetResult(Response.Success(result));
                }
            }

            /// <summary>
            /// Same as the Response overload, but the raw value is stored, for the bool tasks of
            /// consume and price updates.
            /// </summary>
            private void Success<T>(TaskCompletionSource<T> source, T result)
            {
                try
                {
                    activity.ActivityResult -= ResultHandler;
                    connection.Disconnect();
                    connection.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString(), "Success");
                }
                finally
                {
                    source.TrySetResult(result);
                }
            }

            /// <summary>
            /// A repeated call returns from inside try, but the finally block still runs. Because
            /// TrySetResult ignores a source that is already completed, the first error message is
            /// the one callers see.
            /// </summary>
            private void Fail( string errorMessage)
            {
                try
                {
                    if (isFailed)
                        return;
                    isFailed = true;
                    activity.ActivityResult -= ResultHandler;
                    connection.Disconnect();
                    connection.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString(), "Fail");
                }
                finally
                {
                    unconsumed?.TrySetResult(Response.Error<IList<Purchase>>(errorMessage));
                    purchaseSingle?.TrySetResult(Response.Error<Purchase>(errorMessage));
                    consume?.TrySetResult(false);
                    prices?.TrySetResult(false);
                }
            }

            /// <summary>
            /// Detaching first keeps a later reconnect from running this handler again. The other
            /// OnConnected handlers follow the same pattern.
            /// </summary>
            private void OnConnectedUnconsumed()
            {
                connection.OnConnected -= OnConnectedUnconsumed;

                // Asks only for purchases of type "inapp" that the store still reports as owned. A
                // null result counts as failure, not as an empty list.
                var pruchases = connection.BillingHandler.GetPurchases("inapp");
                if (pruchases == null)
                {
                    Fail("GetPurchases == null");
                    return;
                }
                Success(unconsumed, pruchases);
            }

            /// <summary>
            /// The method is async void because it is an event handler, so its outcome reaches
            /// callers only through the consume completion source.
            /// </summary>
            private async void OnConsumeConnected()
            {
                connection.OnConnected -= OnConsumeConnected;

                Response result;

                if (toConsume != null)
                    result = await Consume.Async(toConsume, connection);
                else
                    result = await Consume.Async(tokenToConsume, connection);

                if (result.IsSuccess)
                {
                    Success(consume, true);
                }
                else
                {
                    Fail(result.Message);
                }
            }

            private async void OnConnectedUpdate()
            {
                connection.OnConnected -= OnConnectedUpdate;
                // Duplicate tier ids are removed before querying. For example, InApps with tiers
                // A, A and B query only [A, B].
                var products = await connection.BillingHandler.QueryInventoryAsync(
                    toupdate.Select(i => i.TierId).Distinct().ToList(), "inapp");

                if (products != null)
                {
                    var productsDictionary = products.ToDictionary(p => p.ProductId);

                    var allSuccess = true;

                    foreach (var inapp in toupdate)
                    {
                        Product product;
                        // Continuing the example, if only A comes back, both A items get price,
                        // currency and IsEnabled = true, B stays unchanged, and the task completes
                        // with false. Items that are not found are left as they were rather than
                        // disabled.
                        if (productsDictionary.TryGetValue(inapp.TierId, out product))
                        {
                            inapp.Price = product.Price;
                            inapp.Currency = product.Price_Currency_Code;
                            inapp.IsEnabled = true;
                        }
                        else
                        {
                            allSuccess = false;
                        }
                    }

                    // This counts as a successful flow even when some products were missing. The
                    // caller tells the difference by the bool.
                    Success(prices, allSuccess);
                }
                else
                {
                    Fail("Product not found");
                }
            }

            private async void OnConnectedBuy()
            {
                connection.OnConnected -= OnConnectedBuy;
                // Inventory query failures surface through this event, and OnQueryInventoryError
                // turns them into Fail.
                connection.BillingHandler.QueryInventoryError += OnQueryInventoryError;

                var session = connection.BillingHandler;
                var products = await session.QueryInventoryAsync(new List<string> { productId }, "inapp");
                // The purchase goes ahead only when the store returns exactly one product for the
                // id. Zero or several products both fail the flow.
                if (products == null || products.Count() != 1)
                {
                    Fail("Product not found or multiple");
                    return;
                }

                var product = products[0];

                // The transaction id is passed to BuyProduct with the product.
                // ProcessUnconsumedPurchases later reads DeveloperPayload back as the transaction
                // id of restored purchases.
                var purchaseResult = await Buy.Async(transactionId, product, connection);

                if (!purchaseResult.IsSuccess)
                {
                    Fail(purchaseResult.Message);
                }
                else
                {
                    var purchase = purchaseResult.Data;
                    Success(purchaseSingle, purchase);
                }
            }

            private void ResultHandler(int requestCode, Result resultCode, Intent data)
            {
                // The billing handler decides from requestCode whether the result belongs to its
                // purchase request.
                connection?.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
            }

            #region Ошибка

            private void OnQueryInventoryError(int responseCode, Android.OS.Bundle skuDetails)
            {
                // GetResultString throws InvalidOperationException for codes it does not list, so
                // this handler then throws instead of calling Fail.
                Fail("Inventary: " + GetResultString(responseCode));
            }

            private void OnInAppBillingError(InAppBillingErrorType error, string message)
            {
                Fail(message);
            }

            #endregion

            private void OnDisconnected()
            {

            }

            /// <summary>
            /// Maps the listed response codes to text for error messages. Any other code throws
            /// InvalidOperationException.
            /// </summary>
            private static string GetResultString(int code)
            {
                if (code == 6)
                    return "Error";
                if (code == 3)
                    return "Not supported on devicd";
                if (code == 5)
                    return "DeveloperError";
                if (code == 7)
                    return "ItemAlreadyOwned";
                if (code == 8)
                    return "ItemNotOwned";
                if (code == 0)
                    return "Ok";
                if (code == 4)
                    return "UserCancelled";
                if (code == 1)
                    return "UserCancelled";

                throw new InvalidOperationException("code not supprted");
            }

            /// <summary>
            /// Turns one BuyProduct call into a Task. Five handler events each end it: the
            /// purchased event gives success, and the other four give an error Response.
            /// </summary>
            private class Buy
            {
                private readonly InAppBillingServiceConnection connection;
                private readonly TaskCompletionSource<Response<Purchase>> tsc;

                public static Task<Response<Purchase>> Async(string transactionId, Product product, InAppBillingServiceConnection connection)
                {
                    var consume = new Buy(connection);
                    return consume.BuyTask(product, transactionId);
                }

                private Buy(InAppBillingServiceConnection connection)
                {
                    this.connection = connection;
                    this.tsc = new TaskCompletionSource<Response<Purchase>>();
                }

                private Task<Response<Purchase>> BuyTask(Product product, string transactionId)
                {
                    // All handlers are attached before BuyProduct, so no outcome raised during the
                    // call is missed.
                    connection.BillingHandler.InAppBillingProcesingError += OnInAppBillingProcesingError;
                    connection.BillingHandler.BuyProductError += OnBuyProductError;
                    connection.BillingHandler.OnPurchaseFailedValidation += OnPurchaseFailedValidation;
                    connection.BillingHandler.OnProductPurchased += OnProductPurchased;
                    connection.BillingHandler.OnUserCanceled += OnOnUserCanceled;

                    connection.BillingHandler.BuyProduct(product, transactionId);
                    return tsc.Task;
                }

                private void OnProductPurchased(int response, Purchase purchase, string purchaseData, string purchaseSignature)
                {
                    // Each terminal handler detaches all five handlers before SetResult. This
                    // stops a second event from reaching this instance and calling SetResult on a
                    // task that is already completed, which would throw.
                    Unsubscribe();
                    tsc.SetResult(Response.Success(purchase));
                }

                private void OnOnUserCanceled()
                {
                    Unsubscribe();
                    tsc.SetResult(Response.Error<Purchase>("User canceled"));
                }

                private void OnPurchaseFailedValidation(Purchase purchse, string purchaseData, string purchaseSignature)
                {
                    Unsubscribe();
                    tsc.SetResult(Response.Error<Purchase>("Purchase validation failed"));
                }

                private void OnInAppBillingProcesingError(string message)
                {
                    Unsubscribe();
                    tsc.SetResult(Response.Error<Purchase>(message));
                }

                private void OnBuyProductError(int responseCode, string sku)
                {
                    Unsubscribe();
                    // This has the same exposure as OnQueryInventoryError: an unlisted code throws
                    // here before the task is completed.
                    tsc.SetResult(Response.Error<Purchase>(GetResultString(responseCode)));
                }

                private void Unsubscribe()
                {
                    connection.BillingHandler.InAppBillingProcesingError -= OnInAppBillingProcesingError;
                    connection.BillingHandler.BuyProductError -= OnBuyProductError;
                    connection.BillingHandler.OnPurchaseFailedValidation -= OnPurchaseFailedValidation;
                    connection.BillingHandler.OnProductPurchased -= OnProductPurchased;
                    connection.BillingHandler.OnUserCanceled -= OnOnUserCanceled;
                }
            }

            /// <summary>
            /// Same event-to-Task pattern as Buy, for ConsumePurchase. It takes either a Purchase
            /// or a bare token, and completes on the consumed or the consumed-error event.
            /// </summary>
            private class Consume
            {
                private readonly InAppBillingServiceConnection connection;

                private readonly TaskCompletionSource<Response> tsc = new TaskCompletionSource<Response>();

                public static Task<Response> Async(Purchase purchase, InAppBillingServiceConnection connection)
                {
                    var consume = new Consume(connection);
                   return consume.CounsumeTask(purchase);
                }

                public static Task<Response> Async(string token, InAppBillingServiceConnection connection)
                {
                    var consume = new Consume(connection);
                    return consume.CounsumeTask(token);
                }

                private Consume(InAppBillingServiceConnection connection)
                {
                    this.connection = connection;
                }

                private Task<Response> CounsumeTask(Purchase purchase)
                {
                    connection.BillingHandler.OnPurchaseConsumed += OnPurchaseConsumed;
                    connection.BillingHandler.OnPurchaseConsumedError += OnPurchaseConsumedError;

                    connection.BillingHandler.ConsumePurchase(purchase);
                    return tsc.Task;
                }

                private Task<Response> CounsumeTask(string token)
                {
                    connection.BillingHandler.OnPurchaseConsumed += OnPurchaseConsumed;
                    connection.BillingHandler.OnPurchaseConsumedError += OnPurchaseConsumedError;

                    connection.BillingHandler.ConsumePurchase(token);
                    return tsc.Task;
                }

                private void OnPurchaseConsumedError(int responseCode, string token)
                {
                    connection.BillingHandler.OnPurchaseConsumed -= OnPurchaseConsumed;
                    connection.BillingHandler.OnPurchaseConsumedError -= OnPurchaseConsumedError;

                    // The error Response carries the mapped code text. OnConsumeConnected passes
                    // it to Fail, where it becomes the failure message.
                    tsc.SetResult(Response.Error<Purchase>(GetResultString(responseCode)));
                }

                private void OnPurchaseConsumed(string token)
                {
                    connection.BillingHandler.OnPurchaseConsumed -= OnPurchaseConsumed;
                    connection.BillingHandler.OnPurchaseConsumedError -= OnPurchaseConsumedError;

                    tsc.SetResult(Response.Success());
                }
            }
        }

        /// <summary>
        /// Unconsumed purchases are settled before buying. On success a local record with the store
        /// token is written before the result is returned, so the constructor's timer can still
        /// re-queue the purchase on a later start if the commit never lands.
        /// </summary>
        public async Task<PurchaseResult> Purchase(string tierId, string transactionId)
        {
            await ProcessUnconsumedPurchases();

            var purchaseResponse = await new PurchaseFlow(activity).BuyTask(tierId, transactionId);

            if (purchaseResponse.IsSuccess)
            {
                CreatePurchseTransaction(transactionId, purchaseResponse.Data.PurchaseToken);
            }

            // When Data is null, CreatePurchaseResult returns PurchaseResult.Fail carrying the
            // caller's transaction id.
            return CreatePurchaseResult(purchaseResponse.Data, transactionId);
        }

        /// <summary>
        /// No store call is made. The record is stored with an empty market token, and the result
        /// is built from that record.
        /// </summary>
        public PurchaseResult FreePurchase(string transactinId)
        {
            var transaction = CreatePurchseTransaction(transactinId, String.Empty);
            return CreatePurchaseResult(transaction);
        }

        /// <summary>
        /// The remote call is run on a thread-pool thread through Task.Run. Only a successful
        /// response whose status is Successful removes the local record and consumes the token. Any
        /// other outcome returns false and leaves the record in place for a later retry.
        /// </summary>
        public async Task<bool> CommitAsync(PurchaseResult result)
        {
            var commitResult = await Task.Run(() => remote.CommitPaymentTransaction(result.TransactionId, result.Receipt, result.OrderId));
            if (commitResult.IsSuccess && commitResult.Data.Status == PaymantTransactionStatus.Successful)
            {
                RemovePurchaseTransaction(result.TransactionId);
                await ConsumeAsync(result.Receipt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each purchase the store still reports, the payload is recorded as the transaction id
        /// and the purchase is queued for commit. It is consumed only after that, so the token is
        /// already saved locally when the store forgets the purchase. If the query fails, nothing
        /// happens.
        /// </summary>
        private async Task ProcessUnconsumedPurchases()
        {
            var unconsumed = await GetUnconsumedPurchases();

            if (unconsumed.IsSuccess)
            {
                foreach (var purchase in unconsumed.Data)
                {
                    CreatePurchseTransaction(purchase.DeveloperPayload, purchase.PurchaseToken);
                    commiter.Enque(CreatePurchaseResult(purchase, purchase.DeveloperPayload));
                    await ConsumeAsync(purchase);
                }
            }
        }

        public Task<bool> UpdatePricesAsync(List<InApp> inApps)
        {
            return new PurchaseFlow(activity).UpdatePriceTask(inApps); ;
        }

        private Task<bool> ConsumeAsync(Purchase result)
        {
            return new PurchaseFlow(activity).ConsumeTask(result);
        }

        /// <summary>
        /// A null or empty token completes as true without connecting, so records with an empty
        /// market token, such as those from FreePurchase, need no store call.
        /// </summary>
        private Task<bool> ConsumeAsync(string token)
        {
            if (String.IsNullOrEmpty(token))
                return Task.FromResult(true);

            return new PurchaseFlow(activity).ConsumeTask(token);
        }

        private Task<Response<IList<Purchase>>> GetUnconsumedPurchases()
        {
            return new PurchaseFlow(activity).UnconsumedTask();
        }

        /// <summary>
        /// The success result carries a delegate that deletes the local record by payload, and
        /// OnFailSendToServer, which puts the result back in the commit queue.
        /// </summary>
        private PurchaseResult CreatePurchaseResult(Purchase purchase, string transactionId)
        {
            if (purchase == null)
            {
                return PurchaseResult.Fail(transactionId);
            }
            return PurchaseResult.Success(purchase.PurchaseToken, purchase.DeveloperPayload,
                () => RemovePurchaseTransaction(purchase.DeveloperPayload), OnFailSendToServer, purchase.OrderId);
        }

        /// <summary>
        /// Builds the result from a stored record instead of a store Purchase. The timer and
        /// FreePurchase use this path.
        /// </summary>
        private PurchaseResult CreatePurchaseResult(PurchaseTransaction transaction)
        {
            return PurchaseResult.Success(transaction.MarketToken, transaction.TransactionId,
                 () => RemovePurchaseTransaction(transaction.TransactionId), OnFailSendToServer, transaction.OrderId);
        }

        /// <summary>
        /// Deletes by transaction id, so every stored record with that id is removed. Failures are
        /// only logged, which leaves the record there to be re-queued later.
        /// </summary>
        private void RemovePurchaseTransaction(string transactionId)
        {
            try
            {
                local.Delete<PurchaseTransaction>(t => t.TransactionId == transactionId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString(), "RemovePurchaseTransaction");
            }
        }

        private PurchaseTransaction CreatePurchseTransaction(string transactionId, string marketToken)
        {
            PurchaseTransaction trans = new PurchaseTransaction()
            {
                TransactionId = transactionId,
                MarketToken = marketToken,
            };
            // If the first insert throws, the error is logged and the insert is tried once more,
            // outside any handler. A second failure therefore reaches the caller.
            try
            {
                local.Insert(trans);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString(), "CreatePurchseTransaction");
                local.Insert(trans);
            }

            return trans;
        }

        private void OnRestored(Purchase product)
        {
            commiter.Enque(CreateResult(product));
        }

        /// <summary>
        /// Re-queues a result whose commit failed, so PurchaseCommiter tries CommitAsync again.
        /// </summary>
        private void OnFailSendToServer(PurchaseResult failed)
        {
            commiter.Enque(failed);
        }

        /// <summary>
        /// Builds the same PurchaseResult as CreatePurchaseResult does for a non-null purchase, but
        /// without the null check.
        /// </summary>
        private PurchaseResult CreateResult(Purchase purchase)
        {
            return PurchaseResult.Success(purchase.PurchaseToken, purchase.DeveloperPayload,
                () => RemovePurchaseTransaction(purchase.DeveloperPayload), OnFailSendToServer, purchase.OrderId);
        }
    }
}
