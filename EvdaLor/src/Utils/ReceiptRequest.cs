/*
 * Classifies a store receipt string: null is Error, empty is Empty, and anything else, whitespace
 * included, is Success. EmptyAppReceiptProvider hands out one shared Empty request on every call.
 */
using System;

namespace EvdaLor.Utils
{
    public class ReceiptRequest
    {
        public readonly string Receipt;
        public readonly ReceiptState State;

        public ReceiptRequest(string receipt)
        {
            this.Receipt = receipt;
            if (receipt == null)
            {
                this.State = ReceiptState.Error;
                return;
            }

            // == on strings compares contents, so any empty string matches here.
            if (receipt == String.Empty)
            {
                this.State = ReceiptState.Empty;
                return;
            }

            this.State = ReceiptState.Success;
        }
    }

    internal class EmptyAppReceiptProvider : IAppStoreReceiptProvider
    {
        private readonly ReceiptRequest emptyRequest;

        public EmptyAppReceiptProvider()
        {
            this.emptyRequest = new ReceiptRequest(string.Empty);
        }

        public ReceiptRequest GetApplicationReceipt()
        {
            return this.emptyRequest;
        }
    }
}
