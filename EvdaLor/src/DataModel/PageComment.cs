/*
 * A comment on one page of a single, carrying its author, badge and position, with MaxLines set
 * through SetProperty.
 */
using System;
using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.DataModel
{
    public class PageComment : ObservableObject
    {
        /// <summary>
        /// Starting value of MaxLines.
        /// </summary>
        public const int DefaultMaxLines = 4;
        
        public int Id { get; set; }

        public bool IsViewed { get; set; }
        public bool IsSelf { get; set; }

        public int SingleId { get; set; }
        public int SeriesId { get; set; }

        /// <summary>
        /// Together with SingleId and SeriesId, places the comment on a page.
        /// </summary>
        public int PageNumber { get; set; }

        public string Text { get; set; }

        public User Author { get; set; }

        public UserBadge Badge { get; set; }

        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// Computed from the clock on each read, never stored.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return DateTime.Now - ReleaseDate; }
        }

        public ICommand ExpandCommand { get; set; }
        public ICommand ProfileCommand { get; set; }

        private int maxLines = DefaultMaxLines;

        public int MaxLines
        {
            get { return maxLines; }
            set { SetProperty(ref maxLines, value); }
        }
    }
}
