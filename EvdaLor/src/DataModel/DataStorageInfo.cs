using SQLite;

namespace EvdaLor.DataModel
{
    /// <summary>
    /// The single row of facts about the local storage itself.
    /// </summary>
    [Table("data_storage_info")]
    public class DataStorageInfo
    {
        public bool CloudSyncSkipped { get; set; }
    }
}
