// Stand-in for Xamarin.InAppBilling (Google Play in-app billing): the service connection, its billing
// handler, Product, Purchase and the error type, as the Android head's PurchaseService calls them.
//
// The store here takes no money. It lists every product it is asked for (at the price of its tier, by
// a plain rule: it has no price list), owns nothing, and a purchase is not paid: buying reports that
// the user cancelled. Only a test's own call to InAppBillingStandIn.SetNextPurchasePaid(productId) makes the next
// purchase of that product paid; that purchase is then owned until it is consumed. The connection
// connects at once; every answer comes back on the caller's thread before the call returns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.InAppBilling
{
    public enum InAppBillingErrorType
    {
        Unknown = 0,
        BillingNotSupported = 1,
        VerificationFailed = 2,
    }

    public class Product
    {
        public string ProductId { get; set; }

        public string Type { get; set; }

        public string Price { get; set; }

        public string Price_Currency_Code { get; set; }
    }

    public class Purchase
    {
        public string OrderId { get; set; }

        public string ProductId { get; set; }

        public string DeveloperPayload { get; set; }

        public string PurchaseToken { get; set; }
    }

    /// <summary>
    /// The test hook of the stand-in store, and its record of what the user owns.
    /// </summary>
    public static class InAppBillingStandIn
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<string> PaidNext = new HashSet<string>();
        private static readonly List<Purchase> Owned = new List<Purchase>();

        /// <summary>
        /// Makes the next purchase of the product paid (for a test: nothing else calls this).
        /// </summary>
        public static void SetNextPurchasePaid(string productId)
        {
            lock (Sync)
            {
                PaidNext.Add(productId);
            }
        }

        /// <summary>
        /// The purchase that buying the product makes, or null when it is not paid.
        /// </summary>
        internal static Purchase Buy(string productId, string developerPayload)
        {
            lock (Sync)
            {
                if (!PaidNext.Remove(productId))
                {
                    return null;
                }

                var purchase = new Purchase
                {
                    OrderId = "GPA." + Guid.NewGuid().ToString("N"),
                    ProductId = productId,
                    DeveloperPayload = developerPayload,
                    PurchaseToken = Guid.NewGuid().ToString("N"),
                };
                Owned.Add(purchase);
                return purchase;
            }
        }

        internal static IList<Purchase> GetOwned()
        {
            lock (Sync)
            {
                return Owned.ToList();
            }
        }

        internal static bool Consume(string purchaseToken)
        {
            lock (Sync)
            {
                return Owned.RemoveAll(p => p.PurchaseToken == purchaseToken) > 0;
            }
        }
    }

    public class InAppBillingServiceConnection : Java.Lang.Object
    {
        public InAppBillingServiceConnection(Activity activity, string publicKey)
        {
        }

        public event Action OnConnected;

        public event Action OnDisconnected;

        // This store has no billing errors to raise.
#pragma warning disable 67
        public event Action<InAppBillingErrorType, string> OnInAppBillingError;
#pragma warning restore 67

        public bool Connected { get; private set; }

        public InAppBillingHandler BillingHandler { get; private set; }

        public void Connect()
        {
            BillingHandler = new InAppBillingHandler();
            Connected = true;
            OnConnected?.Invoke();
        }

        public void Disconnect()
        {
            Connected = false;
            OnDisconnected?.Invoke();
        }
    }

    public class InAppBillingHandler
    {
        private const int ResultItemNotOwned = 8;

        internal InAppBillingHandler()
        {
        }

        // This store lists every product and refuses no purchase with an error: an unpaid one is
        // cancelled.
#pragma warning disable 67
        public event Action<int, Bundle> QueryInventoryError;

        public event Action<string> InAppBillingProcesingError;

        public event Action<int, string> BuyProductError;

        public event Action<Purchase, string, string> OnPurchaseFailedValidation;
#pragma warning restore 67

        public event Action<int, Purchase, string, string> OnProductPurchased;

        public event Action OnUserCanceled;

        public event Action<string> OnPurchaseConsumed;

        public event Action<int, string> OnPurchaseConsumedError;

        /// <summary>
        /// Every product asked for (a product id is never empty), at the price of its tier: a product id
        /// ending in "tierN" costs N dollars less a cent ("evdalor.tier2": $1.99), any other one $0.99.
        /// </summary>
        public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
        {
            IList<Product> products = skuList
                .Where(sku => !string.IsNullOrWhiteSpace(sku))
                .Distinct()
                .Select(sku => new Product { ProductId = sku, Type = itemType, Price = PriceOf(sku), Price_Currency_Code = "USD" })
                .ToList();
            return Task.FromResult(products);
        }

        private static string PriceOf(string productId)
        {
            var tier = productId.LastIndexOf("tier", StringComparison.Ordinal);
            var dollars = tier >= 0 && int.TryParse(productId.Substring(tier + 4), out var n) && n > 0 ? n : 1;
            return "$" + (dollars - 0.01m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        public IList<Purchase> GetPurchases(string itemType)
        {
            return InAppBillingStandIn.GetOwned();
        }

        public void BuyProduct(Product product, string developerPayload)
        {
            var purchase = InAppBillingStandIn.Buy(product.ProductId, developerPayload);
            if (purchase == null)
            {
                OnUserCanceled?.Invoke();
                return;
            }

            OnProductPurchased?.Invoke(0, purchase, PurchaseData(purchase), string.Empty);
        }

        public bool ConsumePurchase(Purchase purchase)
        {
            return ConsumePurchase(purchase.PurchaseToken);
        }

        public bool ConsumePurchase(string token)
        {
            if (!InAppBillingStandIn.Consume(token))
            {
                OnPurchaseConsumedError?.Invoke(ResultItemNotOwned, token);
                return false;
            }

            OnPurchaseConsumed?.Invoke(token);
            return true;
        }

        public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        private static string PurchaseData(Purchase purchase)
        {
            return "{\"orderId\":\"" + Escape(purchase.OrderId) + "\",\"productId\":\"" + Escape(purchase.ProductId)
                + "\",\"developerPayload\":\"" + Escape(purchase.DeveloperPayload) + "\",\"purchaseToken\":\"" + Escape(purchase.PurchaseToken) + "\"}";
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
