/*
 * Extends User with friendship state, where Status, FromVk and IsNew go through SetProperty while
 * the other added members are plain properties.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    public class Friend : User
    {
        /// <summary>
        /// Defaults to None until a status is assigned.
        /// </summary>
        private FriendStatus status = FriendStatus.None;
        private bool fromVk;
        private bool isNew;

        /// <summary>
        /// Copies the profile fields from user, leaves Badge null and sets FromVk false,
        /// HasBubbleAccount true and IsNew true; Status keeps its default None.
        /// </summary>
        public static Friend FromUser(User user)
        {
            return new Friend
            {
                Id = user.Id,
                Background = user.Background,
                Badge = null,
                FullName = user.FullName,
                FromVk = false,
                HasBubbleAccount = true,
                IsNew = true,
                Level = user.Level,
                LargeAvatarUrl = user.LargeAvatarUrl,
                NickName = user.NickName,
                SmallAvatarUrl = user.SmallAvatarUrl,
                Rank = user.Rank,
                Skin = user.Skin,
            };
        }

        public bool IsSelf { get; set; }

        public FriendStatus Status
        {
            get { return status; }
            set { SetProperty(ref status, value); }
        }

        public bool FromVk
        {
            get { return fromVk; }
            set { SetProperty(ref fromVk, value); }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { SetProperty(ref isNew, value); }
        }

        public int RequestId { get; set; }


        public int NotificationId { get; set; }

        public bool IsViewved { get; set; }
    }
}
