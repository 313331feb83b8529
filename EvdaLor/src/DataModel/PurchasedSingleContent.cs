/*
 * Records a purchased single keyed by LocalizedSingleId, with its sizes and versions; Pages and
 * Frames are not stored in the table and stay null until assigned.
 */
using System.Collections.Generic;
using SQLite;

namespace EvdaLor.DataModel {
    [Table("purchasedSingleContent")]
    public class PurchasedSingleContent {
        [PrimaryKey]
        public int LocalizedSingleId { get; set; }

        public long RemoteSize { get; set; }
        public long Version { get; set; }
        public long PagesVersion { get; set; }
        public long FramesVersion { get; set; }
        [Ignore]
        public List<Page> Pages { get; set; }
        [Ignore]
        public List<Frame> Frames { get; set; }
        public bool Loaded { get; set; }
    }
}
