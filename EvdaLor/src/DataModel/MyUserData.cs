/*
 * Holds a user profile and access token in the SQLite table myUser, keeping the token and numeric
 * id only in encrypted form through Crypto. The properties are plain auto-properties that raise no
 * change events, so callers announce changes with RaiseUpdate.
 */
using System;
using System.Collections.Generic;
using EvdaLor.Const;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using SQLite;

namespace EvdaLor.DataModel {
    [Table("myUser")]
    public class MyUserData : ObservableObject {
        public MyUserData() {
            AvailableSkins = new List<int>();
            AvailableBadges = new List<int>();
            AuthType = AuthType.None;
            // Assigning Id goes through its setter, so UserId starts as the encrypted form of -1.
            Id = -1;
        }

        public string UserId { get; set; }
        public AuthType AuthType { get; set; }

        public string AccessToken {
            // The token is decrypted on every read and encrypted on every write; only the
            // encrypted text is held in accessToken.
            get { return Crypto.DecryptString(accessToken); }
            set { accessToken = Crypto.Encrypt(value); }
        }

        [Ignore]
        public bool IsAutentificated { get { return !string.IsNullOrWhiteSpace(AccessToken); } }
        /// <summary>
        /// Id is not a column; it is derived from UserId and falls back to -1 when DecryptInt
        /// yields null.
        /// </summary>
        [Ignore]
        public int Id { get { return Crypto.DecryptInt(UserId) ?? -1; } set { UserId = Crypto.Encrypt(value); } }
        public string Email { get; set; }
        public string Nickname { get; set; }
        public string City { get; set; }
        public string Firstname { get; set; }
        public string Familyname { get; set; }
        public Sex Sex { get; set; }
        public DateTime? Birthday { get; set; }
        public bool NeedBirthday { get; set; }
        public bool NeedNickname { get; set; }

        public int Score { get; set; }
        public int LevelStartScore { get; set; }
        public int LevelEndScore { get; set; }
        public int Level { get; set; }
        public string Rank { get; set; }

        public string SmallAvatarUrl { get; set; }
        public string LargeAvatarUrl { get; set; }

        public int SkinId { get; set; }
        public int BadgeId { get; set; }

        [Ignore]
        public List<int> AvailableSkins { get; set; }
        [Ignore]
        public List<int> AvailableBadges { get; set; }
        /// <summary>
        /// Lets outside code raise PropertyChanged for any member, since these properties do not
        /// notify on their own.
        /// </summary>
        public void RaiseUpdate(string propertyName) {
            OnPropertyChanged(propertyName);
        }

        private string accessToken;
    }
}
