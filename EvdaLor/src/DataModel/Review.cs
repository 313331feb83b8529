/*
 * Holds one review with its author, stars, text and the commands a row binds to; it is not mapped
 * to a SQLite table.
 */
using System;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Utils;

namespace EvdaLor.DataModel {
    public class Review : ObservableObject, IVariableSizeRowModel {
        public int Id { get; set; }
        public int LocalizedSeriesId { get; set; }
        public int? LocalizedSingleId { get; set; }
        public User Author { get; set; }
        public float Stars { get; set; }
        public string Text { get; set; }
        public DateTime ReleaseDate { get; set; }
        /// <summary>
        /// Recomputed from the clock on each read, and it raises no change event.
        /// </summary>
        public TimeSpan ElapsedTime { get { return DateTime.Now - ReleaseDate; } }

        public int Power {
            get { return power; }
            set { SetProperty(ref power, value); }
        }

        public bool IsLiked {
            get { return isLiked; }
            set { SetProperty(ref isLiked, value); }
        }

        public UserBadge Badge { get; set; }
        public ICommand ExpandCommand { get; set; }
        public ICommand ProfileCommand { get; set; }
        public ICommand VoteForCommand { get; set; }

        /// <summary>
        /// MaxLines starts at this value; only Power, IsLiked and MaxLines notify when they change.
        /// </summary>
        public const int DefaultMaxLines = 4;

        public int MaxLines {
            get { return maxLines; }
            set { SetProperty(ref maxLines, value); }
        }

        private int maxLines = DefaultMaxLines;
        private int power;
        private bool isLiked;
    } 
}
