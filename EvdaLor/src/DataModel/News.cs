/*
 * Models a news item stored in the SQLite table news. It serves IContentItem and IDateable by
 * mapping Name, Description, SmallCover and Date onto Title, Text, CoverImage and ReleaseDate. The
 * image list is persisted only as the serialized string SerializedImages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using SQLite;

namespace EvdaLor.DataModel {
    [Table("news")]
    public class News : ObservableObject, IContentItem, IDateable {
        public News() {
            // This goes through the Images setter, so SerializedImages holds an empty list and
            // reads fall back to CoverImage as it is at read time.
            Images = new List<string>();
            ImageRatio = 1;
        }
        [PrimaryKey]
        public int Id { get; set; }
        [Ignore]
        public string Name { get { return Title; } }
        [Ignore]
        public string Description { get { return Text; } }
        [Ignore]
        public string SmallCover { get { return CoverImage; } }

        public string Title { get; set; }
        public double ImageRatio { get; set; }
        public string Text { get; set; }
        public DateTime ReleaseDate { get; set; }
        [Ignore]
        public TimeSpan ElapsedTime { get { return DateTime.Now - ReleaseDate; } }

        public string CoverImage { get; set; }

        [Ignore]
        public List<string> Images {
            get {
                // Falls back to a one-item list holding CoverImage when nothing is stored or the
                // stored list is empty; the getter never writes back, so edits to the result must
                // be assigned again to persist.
                var serializedImages = SerializedImages != null ? SerializedImages.Deserialize<List<string>>() : new List<string> { CoverImage };
                return serializedImages.Count > 0 ? serializedImages : new List<string> { CoverImage };
            }
            // A null value stores a list holding CoverImage as it is at the moment of assignment.
            set { SerializedImages = (value ?? new List<string> { CoverImage }).Serialize(); }
        }
        public string SerializedImages { get; set; }

        [Ignore]
        public List<InteractiveImage> InteractiveImages {
            get {
                // Builds new wrappers on each read, using ToPreviewCommand as set at that moment.
                return new List<InteractiveImage>(Images.Select(url => new InteractiveImage(url, ToPreviewCommand)));
            }
        }

        public int CommentsCount {
            get { return commentsCount; }
            set { SetProperty(ref commentsCount, value); }
        }

        public int LikeCount {
            get { return likeCount; }
            set { SetProperty(ref likeCount, value); }
        }

        public bool IsLiked {
            get { return isLiked; }
            set { SetProperty(ref isLiked, value); }
        }

        [Ignore]
        public ICommand LikeCommand { get; set; }
        [Ignore]
        public ICommand ToDetailsCommand { get; set; }
        [Ignore]
        public ICommand WriteCommentCommand { get; set; }
        [Ignore]
        public ICommand ToPreviewCommand { get; set; }

        /// <summary>
        /// ElapsedTime depends on the clock and raises nothing by itself, so this refresh must be
        /// called for bindings to update.
        /// </summary>
        public void RaiseChanged() {
            OnPropertyChanged("ElapsedTime");
        }

        private int commentsCount;
        private int likeCount;
        private bool isLiked;

        [Ignore] public DateTime Date { get { return ReleaseDate; } }
    }
}
