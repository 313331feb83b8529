/*
 * Stores a profile badge in "badge" and defines two shared sentinel badges.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("badge")]
    public class UserBadge
    {
        private string displayUrl;

        [PrimaryKey]
        public int Id { get; set; }

        public long Version { get; set; }

        public string Url { get; set; }

        public bool IsDefault { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Returns the separately set image when there is one, otherwise falls back to Url.
        /// </summary>
        public string SelectUrl {
            get { return displayUrl ?? Url; }
            set { displayUrl = value;  }
        }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// Shared instances: changing a field here changes it for every user of Empty or
        /// SelectButton. Their negative ids keep them apart from each other.
        /// </summary>
        public static readonly UserBadge Empty = new UserBadge {Id = -1, IsEnabled = true, Url = string.Empty, SelectUrl = "ico_decor_none.png" };

        public static readonly UserBadge SelectButton = new UserBadge { Id = -2, IsEnabled = true, SelectUrl = "ico_badge_more.png" };
    }
}
