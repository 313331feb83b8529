/*
 * Stores the Notify flag per SeriesId in the "series" table.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("series")]
    internal class NotificationSeries
    {
        [PrimaryKey]
        public int SeriesId { get; set; }

        public bool Notify { get; set; }
    }
}
