/*
 * Carries the outcome of a store purchase. A success carries a receipt, an order id and two
 * callbacks, one to consume the purchase and one to report a failed send to the server. A failure
 * carries only a transaction id. Consume and FailedSendToServer do nothing on failures, so callers
 * can call them either way.
 */
using System;

namespace EvdaLor.Services.Purchses
{
    class PurchaseResult
    {
        private readonly Action consume;
        private readonly Action<PurchaseResult> failSendToServer;

        public static PurchaseResult Success(string receipt, string transactionId, Action consume, Action<PurchaseResult> onFailSendToServer,
            string orderId)
        {
            return new PurchaseResult(true, receipt, consume, transactionId, onFailSendToServer, orderId);
        }

        /// <summary>
        /// Receipt, order id and both callbacks are null, so the two action methods have no effect.
        /// </summary>
        public static PurchaseResult Fail(string transactionId)
        {
            return new PurchaseResult(false, null, null, transactionId, null, null);
        }

        public bool IsSuccess { get; }

        public string Receipt { get; }

        public string TransactionId { get; }

        /// <summary>
        /// The only property that stays settable after construction.
        /// </summary>
        public string OrderId { get; set; }

        private PurchaseResult(bool isSuccess, string receipt, Action consume, string transactionId,
            Action<PurchaseResult> failSendToServer,
            string orderId)
        {
            this.consume = consume;
            this.failSendToServer = failSendToServer;

            IsSuccess = isSuccess;
            Receipt = receipt;
            TransactionId = transactionId;
            OrderId = orderId;
        }

        public void Consume()
        {
            if (!IsSuccess)
            {
                return;
            }
            consume?.Invoke();
        }

        public void FailedSendToServer()
        {
            if (!IsSuccess)
            {
                return;
            }
            // The result passes itself so the handler receives this exact result, receipt
            // included.
            failSendToServer?.Invoke(this);
        }
    }
}
