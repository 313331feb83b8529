/*
 * Models a user stored in the SQLite table user, keyed by Id, whose every stored property except
 * Id notifies through SetProperty. Update copies another user's profile into this instance through
 * those setters. LevelAndNick formats level and nickname for display.
 */
using EvdaLor.Const;
using EvdaLor.Mvvm;
using SQLite;
using Xamarin.Forms;

namespace EvdaLor.DataModel {
    [Table("user")]
    public class User : ObservableObject {
        [PrimaryKey]
        public int Id { get; set; }

        public string FullName {
            get { return fullName; }
            set { SetProperty(ref fullName, value); }
        }

        public bool HasBubbleAccount {
            get { return hasBubbleAccount; }
            set { SetProperty(ref hasBubbleAccount, value); }
        }

        public string NickName {
            get { return nickName; }
            set { SetProperty(ref nickName, value); }
        }

        public string SmallAvatarUrl {
            get { return smallAvatarUrl; }
            set { SetProperty(ref smallAvatarUrl, value); }
        }

        public string LargeAvatarUrl {
            get { return largeAvatarUrl; }
            set { SetProperty(ref largeAvatarUrl, value); }
        }

        public string Rank {
            get { return rank; }
            set { SetProperty(ref rank, value); }
        }

        public string Badge {
            get { return badge; }
            set { SetProperty(ref badge, value); }
        }

        public string Skin {
            get { return skin; }
            set { SetProperty(ref skin, value); }
        }

        public string Background {
            get { return background; }
            set { SetProperty(ref background, value); }
        }

        public int Level {
            get { return level; }
            set { SetProperty(ref level, value); }
        }

        /// <summary>
        /// Built anew on each read and not announced when Level or NickName change. For Level 7 and
        /// NickName Kit, it yields a blue bold "7" followed by a space, then Kit in the dark color,
        /// both at the extra-large size.
        /// </summary>
        [Ignore]
        public FormattedString LevelAndNick {
            get {
                var result = new FormattedString();
                result.Spans.Add(new Span {
                    Text = Level + " ",
                    FontSize = Fonts.ExtraLargeFontSize,
                    FontFamily = Fonts.BoldFont,
                    ForegroundColor = Themes.BlueFontColor
                });
                result.Spans.Add(new Span {
                    Text = NickName,
                    FontSize = Fonts.ExtraLargeFontSize,
                    FontFamily = Fonts.BoldFont,
                    ForegroundColor = Themes.DarkFontColor
                });
                return result;
            }
        }

        /// <summary>
        /// Copies every field except Id, so this instance keeps its identity. Null avatar URLs in
        /// user overwrite the defaults, and a null user throws NullReferenceException.
        /// </summary>
        public void Update(User user) {
            FullName = user.FullName;
            HasBubbleAccount = user.HasBubbleAccount;
            NickName = user.NickName;
            SmallAvatarUrl = user.SmallAvatarUrl;
            LargeAvatarUrl = user.LargeAvatarUrl;
            Rank = user.Rank;
            Skin = user.Skin;
            Badge = user.Badge;
            Level = user.Level;
            Background = user.Background;
        }

        private string fullName;
        private bool hasBubbleAccount;
        private string nickName;
        private string rank;
        private string badge;
        private string skin;
        private string background;
        private int level;
        /// <summary>
        /// Both avatar URLs start at the general defaults until a value is assigned.
        /// </summary>
        private string smallAvatarUrl = General.DefaultAvatarSmall;
        private string largeAvatarUrl = General.DefaultAvatarLarge;
    }
}
