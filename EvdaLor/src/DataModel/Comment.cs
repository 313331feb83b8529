/*
 * A feed comment bound to the UI, where Power, IsLiked and MaxLines are set through
 * ObservableObject.SetProperty while the other members are plain properties.
 */
using System;
using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.DataModel
{
    public class Comment : ObservableObject
    {
        /// <summary>
        /// Starting line limit for a comment's text; MaxLines begins at this value until
        /// ExpandCommand or other code changes it.
        /// </summary>
        public const int DefaultMaxLines = 4;
        
        public int Id { get; set; }
        public User Author { get; set; }
        public string Text { get; set; }
        private int power;
        private int maxLines = DefaultMaxLines;

        public int Power
        {
            get { return power; }
            set { SetProperty(ref power, value); }
        }

        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// Recomputed from the clock on each read and has no setter, so it is never stored.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return DateTime.Now - ReleaseDate; }
        }

        public UserBadge Badge { get; set; }
        
        private bool isLiked;

        public bool IsLiked
        {
            get { return isLiked; }
            set { SetProperty(ref isLiked, value); }
        }

        public ICommand ExpandCommand { get; set; }
        public ICommand ProfileCommand { get; set; }
        public ICommand VoteForCommand { get; set; }
        
        public int MaxLines
        {
            get { return maxLines; }
            set { SetProperty(ref maxLines, value); }
        }
    }
}
