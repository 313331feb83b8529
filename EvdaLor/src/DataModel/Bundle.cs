/*
 * Holds a purchasable bundle of singles from the "bundle" table, with localized title and
 * description and the list of single ids stored as one '#'-separated string. SinglesIds turns that
 * string into a list on first read and caches it, while Version derives a change marker from the
 * same string and the in-app id.
 */
using System.Collections.Generic;
using System.Linq;
using EvdaLor.Localization;
using EvdaLor.Utils;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("bundle")]
    public class Bundle : IVersionable, IIdentity
    {
        public int Id { get; set; }
        public int SeriesId { get; set; }
        public int Year { get; set; }
        public int InAppId { get; set; }

        [Ignore]
        public string Title
        {
            get { return LanguageHelper.Translate(TitleRu, TitleEn); }
        }

        public string TitleRu { get; set; }
        public string TitleEn { get; set; }

        [Ignore]
        public string Description
        {
            get { return LanguageHelper.Translate(DescriptionRu, DescriptionEn); }
        }

        public string DescriptionRu { get; set; }
        public string DescriptionEn { get; set; }

        /// <summary>
        /// The stored form of SinglesIds, such as "2#5#9".
        /// </summary>
        public string SingleIdsString { get; set; }

        [Ignore]
        public string PurchasedBundleDescription
        {
            get { return AppResources.SeriesArchivePurchased; }
        }

        /// <summary>
        /// Cache filled on the first read of SinglesIds.
        /// </summary>
        private List<int> singlesIds;

        [Ignore]
        public List<int> SinglesIds
        {
            get
            {
                // Each piece must parse as an int, or int.Parse throws FormatException; "2#5#9"
                // becomes [2, 5, 9].
                return singlesIds ?? (singlesIds =
                                          SingleIdsString.Split(new[] {'#'})
                                              .Select(int.Parse)
                                              .ToList()
                    );
            }
            // Writes the ids in ascending order, so setting [9, 2, 5] stores "2#5#9".
            set { SingleIdsString = string.Join("#", value.OrderBy(i => i)); }
        }

        [Ignore]
        public long Version
        {
            // XORs the hash of the id string with InAppId, so a change in either normally gives a
            // different value.
            get { return SingleIdsString.GetHashCode() ^ InAppId; }
        }
    }
}
