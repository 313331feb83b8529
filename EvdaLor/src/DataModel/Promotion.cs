/*
 * Describes a promotion row in the "promotion" table, built either by SQLite-net through the
 * public parameterless constructor or by the Create factory, which fills every column.
 */
using System;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("promotion")]
    public class Promotion
    {
        /// <summary>
        /// SQLite-net creates rows read from a table through a parameterless constructor, so this
        /// one stays public.
        /// </summary>
        public Promotion()
        {
        }

        /// <summary>
        /// Passes every argument to the private constructor, leaving no column unset.
        /// </summary>
        public static Promotion Create(string imageUrl, DateTime startDate, DateTime endDate, PromotionType type, int localizedSeriesId, int shelfId, string targetUrl)
        {
            return new Promotion(imageUrl, startDate, endDate, type, localizedSeriesId, shelfId, targetUrl);
        }

        private Promotion(string imageUrl, DateTime startDate, DateTime endDate, PromotionType type, int localizedSeriesId, int shelfId, string targetUrl)
        {
            Type = type;
            LocalizedSeriesId = localizedSeriesId;
            ShelfId = shelfId;
            ImageUrl = imageUrl;
            StartDate = startDate;
            EndDate = endDate;
            TargetUrl = targetUrl;
        }

        public PromotionType Type { get; set; }
        public int LocalizedSeriesId { get; set; }
        public int ShelfId { get; set; }
        public string ImageUrl { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public string TargetUrl { get; set; }
    }
}
