/*
 * SQLite table row that records a bundle by its integer primary key.
 */
using SQLite;
using TableAttribute = SQLite.TableAttribute;

namespace EvdaLor.DataModel
{
    [Table("purchasedBundle")]
    public class PurchasedBundle
    {
        [PrimaryKey]
        public int Id { get; set; }
    }
}
