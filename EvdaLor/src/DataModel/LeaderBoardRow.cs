/*
 * Represents one leaderboard row stored in the SQLite table leaderBoardRow. Only UserId links the
 * row to its user in the table; the User object is kept in memory only.
 */
using System;
using System.Windows.Input;
using EvdaLor.Mvvm;
using SQLite;

namespace EvdaLor.DataModel {
    [Table("leaderBoardRow")]
    public class LeaderBoardRow : ObservableObject {
        [Ignore]
        public User User {
            get { return user; }
            set {
                // Setting User also updates UserId, writing 0 when the user is null; setting
                // UserId alone leaves User unchanged.
                SetProperty(ref user, value);
                UserId = value?.Id ?? 0;
            }
        }

        public int UserId { get; set; }

        public double Score {
            get { return score; }
            set { SetProperty(ref score, value); }
        }

        public int Position {
            get { return position; }
            set { SetProperty(ref position, value); }
        }

        public bool IsSelf {
            get { return isSelf; }
            set { SetProperty(ref isSelf, value); }
        }

        [Ignore]
        public ICommand NavigateCommand { get; set; }

        /// <summary>
        /// Equal rows share UserId, Position and IsSelf, and their scores are less than 0.1 apart,
        /// so 10.0 and 10.05 match but 10.0 and 10.2 do not; User and NavigateCommand are not
        /// compared.
        /// </summary>
        public override bool Equals(object obj) {
            var row = obj as LeaderBoardRow;
            if (null == row)
                return false;
            return UserId == row.UserId &&
                   Position == row.Position &&
                   Math.Abs(Score - row.Score) < 0.1 &&
                   IsSelf == row.IsSelf;
        }

        private User user;
        private double score;
        private int position;
        private bool isSelf;
    }
}
