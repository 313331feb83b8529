/*
 * Stores a profile skin in "skin" and defines an Empty sentinel.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("skin")]
    public class UserSkin
    {
        /// <summary>
        /// A single shared instance with id -1, a bundled background file and no SkinUrl.
        /// </summary>
        public static readonly UserSkin Empty = new UserSkin {Id = -1, IsEnabled = true, BackgroundUrl = "bg_profile_1.jpg"};

        [PrimaryKey]
        public int Id { get; set; }

        public long Version { get; set; }

        public string SkinUrl { get; set;}

        public string BackgroundUrl { get; set;}

        public bool IsEnabled { get; set; }
    }
}
