/*
 * One stored purchase record, with an Id that SQLite assigns on insert.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("purchaseTransaction")]
    public class PurchaseTransaction
    {
        /// <summary>
        /// AutoIncrement lets SQLite pick the key when a row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string TransactionId { get; set; }

        public string MarketToken { get; set; }

        public string OrderId { get; set; }
    }
}
