// Stands in for the EvdaLor backend: the user's library (content of owned singles, reading progress,
// hidden objects found) and purchases. A purchase is a payment transaction: purchaseSingle,
// purchaseBundle and purchaseSubscription open it, commitPaymentTransaction with a receipt closes it
// and only then puts the single(s) in the buyer's library; a free price category needs no receipt.
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using Thrift.Collections;

namespace EvdaLor.Server
{
    public partial class BackendApi
    {
        #region Library and reading

        public GetLibraryResponse getUserLibrary(string sessionId, int userId)
        {
            var user = RequireUser(sessionId, userId);
            return new GetLibraryResponse
            {
                ReadingProgresses = user.Library.Values.OrderBy(l => l.PurchasedAt).ThenBy(l => l.SingleId).Select(l => ToProgress(user, l)).ToList(),
                PurchasedBundles = new THashSet<int>(user.Bundles),
            };
        }

        public List<ComicsSingleContent> getSinglesContent(string sessionId, int userId, THashSet<int> localizedSingleIds)
        {
            var user = RequireUser(sessionId, userId);
            // Only singles in the user's library have content to hand out; others are left out.
            return (localizedSingleIds ?? new THashSet<int>())
                .Where(id => store.Singles.ContainsKey(id) && store.Owns(user, id))
                .Select(id => ToContent(store.Singles[id]))
                .ToList();
        }

        private ComicsSingleContent ToContent(SingleData single) => new ComicsSingleContent
        {
            LocalizedSingleId = single.Id,
            ContentVersion = 1,
            PagesVersion = 1,
            FramesVersion = 1,
            Size = ContentSize(single),
            Pages = single.Pages.Select((frames, i) => new ComicsPage
            {
                Id = single.Id * 1000 + i + 1,
                Index = i + 1,
                PageCount = 1,
                ImageUrl = Store.PagePath(single.Id, i + 1),
                // The cover stands alone; the other pages may pair up in centrefold mode.
                IsIsolated = i == 0,
                Frames = frames.Select((f, k) => new ComicsPageFrame
                {
                    // Frames are numbered through the issue, so a spread's frames sort left page first.
                    PageNumber = i + 1, FrameNumber = single.Pages.Take(i).Sum(p => p.Count) + k + 1, CoordX = f[0], CoordY = f[1], Width = f[2], Height = f[3],
                }).ToList(),
            }).ToList(),
        };

        private ComicsReadingProgress ToProgress(UserRecord user, LibraryRecord entry)
        {
            var single = store.Singles[entry.SingleId];
            var progress = new ComicsReadingProgress
            {
                LocalizedSingleId = SingleIdentity(entry.SingleId),
                ReadingStatus = entry.Status,
                LastReadPageNumber = entry.LastReadPage,
                CurrentPageNumber = entry.CurrentPage,
                CurrentFrameNumber = entry.CurrentFrame,
                ReadingMode = entry.Mode,
                HiddenObjects = new THashSet<HiddenObject>(single.HiddenObjects.Select(h => new HiddenObject
                {
                    Id = new Identity { Id = h.Id, Version = 1 },
                    LocalizedSingleId = single.Id,
                    PageNumber = h.Page,
                    PosX = h.X, PosY = h.Y, Width = h.W, Height = h.H,
                    ImageUrl = store.HiddenObjectImage(h.Id),
                    Title = h.Title ?? "",
                    WasFound = user.FoundHiddenObjects.Contains(h.Id),
                })),
                TouchedAt = Store.Moment(entry.TouchedAt),
                PurchasedAt = Store.Moment(entry.PurchasedAt),
            };
            if (entry.LastOpenAt.HasValue)
                progress.LastOpenAt = Store.Moment(entry.LastOpenAt.Value);
            return progress;
        }

        private LibraryRecord LibraryEntry(UserRecord user, int singleId)
        {
            FindSingle(singleId);
            return user.Library.TryGetValue(singleId, out var entry) ? entry : throw Fail(Error.NOT_FOUND, $"Single {singleId} is not in the user's library");
        }

        public ComicsReadingProgress getReadingProgress(string sessionId, int userId, int localizedSingleId)
        {
            var user = RequireUser(sessionId, userId);
            return ToProgress(user, LibraryEntry(user, localizedSingleId));
        }

        public ComicsReadingProgress updateReadingProgress(string sessionId, int userId, int localizedSingleId, int currentPageNumber, int currentFrameNumber, ReadingMode readingMode)
        {
            var user = RequireUser(sessionId, userId);
            var entry = LibraryEntry(user, localizedSingleId);
            var pages = store.Singles[localizedSingleId].Pages.Count;
            if (currentPageNumber < 1 || currentPageNumber > pages)
                throw Fail(Error.INVALID_REQUEST, $"Page {currentPageNumber} is not in 1..{pages}");
            entry.CurrentPage = currentPageNumber;
            entry.CurrentFrame = Math.Max(1, currentFrameNumber);
            entry.Mode = readingMode;
            entry.LastReadPage = Math.Max(entry.LastReadPage, currentPageNumber);
            if (currentPageNumber == pages)
                entry.Status = ReadingStatus.Completed;
            else if (entry.Status != ReadingStatus.Completed)
                entry.Status = ReadingStatus.InProgress;
            entry.LastOpenAt = entry.TouchedAt = Now;
            return ToProgress(user, entry);
        }

        public void markHiddenObjectAsFound(string sessionId, int userId, int hiddenObjectId)
        {
            var user = RequireUser(sessionId, userId);
            if (!store.HiddenObjects.TryGetValue(hiddenObjectId, out var hidden))
                throw Fail(Error.NOT_FOUND, $"No hidden object {hiddenObjectId}");
            var single = store.Singles.Values.First(s => s.HiddenObjects.Contains(hidden));
            LibraryEntry(user, single.Id);
            if (user.FoundHiddenObjects.Add(hiddenObjectId))
                store.Count(user, "hiddenObject", Store.PointsHiddenObject);
        }

        #endregion

        #region Purchases

        private PaymentTransaction Begin(UserRecord user, int priceCategoryId, PurchaseKind kind, IEnumerable<int> singles, int bundleId = 0, int seriesId = 0)
        {
            if (!store.Prices.ContainsKey(priceCategoryId))
                throw Fail(Error.NOT_FOUND, $"No price category {priceCategoryId}");
            var transaction = new TransactionRecord
            {
                Id = "tx-" + store.NewToken(),
                UserId = user.Id,
                PriceCategoryId = priceCategoryId,
                Kind = kind,
                Singles = singles.ToList(),
                BundleId = bundleId,
                SeriesId = seriesId,
            };
            store.Transactions.Add(transaction.Id, transaction);
            return ToTransaction(transaction);
        }

        private static PaymentTransaction ToTransaction(TransactionRecord transaction) =>
            new PaymentTransaction { TransactionId = transaction.Id, Status = transaction.Status };

        public PaymentTransaction purchaseSingle(string sessionId, int userId, int localizedSingleId, int localizedSeriesId, int priceCategoryId)
        {
            var user = RequireUser(sessionId, userId);
            var single = FindSingle(localizedSingleId);
            if (single.SeriesId != localizedSeriesId)
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} is not in series {localizedSeriesId}");
            if (!single.PriceCategory.HasValue || !store.IsReleased(single))
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} is not for sale");
            if (single.PriceCategory.Value != priceCategoryId)
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} sells in price category {single.PriceCategory.Value}");
            if (store.Owns(user, single.Id))
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} is already in the library");
            return Begin(user, priceCategoryId, PurchaseKind.Single, new[] { single.Id });
        }

        public PaymentTransaction purchaseBundle(string sessionId, int userId, int bundleId, int priceCategoryId)
        {
            var user = RequireUser(sessionId, userId);
            if (!store.Bundles.TryGetValue(bundleId, out var bundle))
                throw Fail(Error.NOT_FOUND, $"No bundle {bundleId}");
            if (bundle.PriceCategory != priceCategoryId)
                throw Fail(Error.INVALID_REQUEST, $"Bundle {bundleId} sells in price category {bundle.PriceCategory}");
            if (user.Bundles.Contains(bundleId))
                throw Fail(Error.INVALID_REQUEST, $"Bundle {bundleId} is already bought");
            return Begin(user, priceCategoryId, PurchaseKind.Bundle, bundle.Singles, bundleId: bundleId);
        }

        public PaymentTransaction purchaseSubscription(string sessionId, int userId, SubscriptionIdentity identity, int priceCategoryId)
        {
            var user = RequireUser(sessionId, userId);
            var series = FindSeries(identity.LocalizedSeriesId);
            if (!series.SubscriptionPriceCategory.HasValue || identity.Type != SubscriptionType.Monthly)
                throw Fail(Error.INVALID_REQUEST, $"Series {series.Id} sells no such subscription");
            if (series.SubscriptionPriceCategory.Value != priceCategoryId)
                throw Fail(Error.INVALID_REQUEST, $"The subscription sells in price category {series.SubscriptionPriceCategory.Value}");
            return Begin(user, priceCategoryId, PurchaseKind.Subscription, Enumerable.Empty<int>(), seriesId: series.Id);
        }

        public PaymentTransaction beginInAppTransaction(string sessionId, int userId, int priceCategoryId) =>
            Begin(RequireUser(sessionId, userId), priceCategoryId, PurchaseKind.InApp, Enumerable.Empty<int>());

        /// <summary>Declares no APIException, so it never throws: a transaction it can't commit comes
        /// back in its unchanged status (Open, or Canceled when unknown).</summary>
        public PaymentTransaction commitPaymentTransaction(string sessionId, string transactionId, PaymentReceipt receipt)
        {
            if (transactionId == null || !store.Transactions.TryGetValue(transactionId, out var transaction))
                return new PaymentTransaction { TransactionId = transactionId ?? "", Status = PaymantTransactionStatus.Canceled };
            if (Viewer(sessionId)?.Id != transaction.UserId)
                return ToTransaction(transaction);
            Commit(transaction, receipt);
            return ToTransaction(transaction);
        }

        public PaymentTransaction commitInAppTransaction(string sessionId, int userId, string transactionId, PaymentReceipt receipt)
        {
            var transaction = UsersTransaction(RequireUser(sessionId, userId), transactionId);
            Commit(transaction, receipt);
            return ToTransaction(transaction);
        }

        /// <summary>A paid category needs the store's receipt (its validation token, used once); a
        /// free one needs none. Committing hands over what was bought.</summary>
        private void Commit(TransactionRecord transaction, PaymentReceipt receipt)
        {
            if (transaction.Status != PaymantTransactionStatus.Open)
                return;
            var token = receipt?.ValidationToken;
            if (!IsFree(transaction.PriceCategoryId))
            {
                if (string.IsNullOrWhiteSpace(token))
                    return;
                if (store.Transactions.Values.Any(t => t != transaction && t.ReceiptToken == token))
                    return;
            }
            transaction.Status = PaymantTransactionStatus.Successful;
            transaction.ReceiptToken = string.IsNullOrWhiteSpace(token) ? null : token;
            var user = store.Users[transaction.UserId];
            var now = Now;
            foreach (var singleId in transaction.Singles)
                store.AddToLibrary(user, singleId, now);
            if (transaction.Kind == PurchaseKind.Bundle)
                user.Bundles.Add(transaction.BundleId);
            if (transaction.Kind == PurchaseKind.Subscription)
            {
                // A month more: from now, or from the end of a month still running.
                var running = user.Subscriptions.TryGetValue(transaction.SeriesId, out var paid) && paid.To > now;
                user.Subscriptions[transaction.SeriesId] = (running ? paid.From : now, (running ? paid.To : now).AddMonths(1));
                foreach (var single in store.SinglesOf(transaction.SeriesId))
                    store.AddToLibrary(user, single.Id, now);
            }
            store.Count(user, "purchase", Store.PointsPurchase);
        }

        private TransactionRecord UsersTransaction(UserRecord user, string transactionId) =>
            transactionId != null && store.Transactions.TryGetValue(transactionId, out var transaction) && transaction.UserId == user.Id
                ? transaction : throw Fail(Error.NOT_FOUND, $"No transaction {transactionId} of the user");

        /// <summary>The app cancels here when the store's payment fails.</summary>
        public void cancelInAppTransaction(string sessionId, int userId, string transactionId) =>
            Cancel(UsersTransaction(RequireUser(sessionId, userId), transactionId));

        public void cancelPaymentTransaction(string sessionId, string transactionId)
        {
            var user = Viewer(sessionId) ?? throw Fail(Error.UNAUTHORISED, "Sign in first");
            Cancel(UsersTransaction(user, transactionId));
        }

        private static void Cancel(TransactionRecord transaction)
        {
            if (transaction.Status == PaymantTransactionStatus.Successful)
                throw Fail(Error.INVALID_REQUEST, "The transaction is already committed");
            transaction.Status = PaymantTransactionStatus.Canceled;
        }

        #endregion
    }
}
