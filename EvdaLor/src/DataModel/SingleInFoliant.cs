/*
 * Links a single to a foliant in "foliantContents", keyed by one integer derived from both ids.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("foliantContents")]
    public class SingleInFoliant
    {
        public static SingleInFoliant Create(int singleId, int foliantId)
        {
            // Index is singleId*1000000 + foliantId; single 12 in foliant 345 gives 12000345. Keys
            // stay distinct while foliantId is below 1000000, and the product stays within int
            // only while singleId is at most 2147.
            return new SingleInFoliant {SingleId = singleId, FoliantId = foliantId, Index = singleId*1000000 + foliantId};
        }

        public int FoliantId { get; set; }
        public int SingleId { get; set; }

        [PrimaryKey]
        public int Index { get; set; }
    }
}
