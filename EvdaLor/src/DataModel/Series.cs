using EvdaLor.Mvvm;
using EvdaLor.Utils;
using SQLite;

namespace EvdaLor.DataModel
{
    /// <summary>
    /// Persisted as table "series"; members marked Ignore are not stored. SeriesModelVersion marks
    /// rows written by this model, so older rows are fetched again.
    /// </summary>
    [Table("series")]
    public class Series : ObservableObject, IContentItem, IVersionable, IIdentity
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int SeriesId { get; set; }
        public int LanguageId { get; set; }
        public long Version { get; set; }
        public int SeriesModelVersion { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        public string SmallCover { get; set; }
        public string Cover { get; set; }
        public string Logo { get; set; }

        public int Count { get; set; }

        public bool IsBubble { get; set; } = true;
        public string OwnerName { get; set; }
        public bool IsFake { get; set; }
        public bool IsVisible { get; set; }
        public bool IsFinished { get; set; }

        /// <summary>
        /// Set whenever the series is new or changed, so its list of singles is fetched again.
        /// </summary>
        public bool NeedUpdateSingles { get; set; }

        public int RatingCount { get; set; }
        public float RatingValue { get; set; }

        [Ignore]
        public bool RatingChanged { get; set; }

        private RatingData rating;

        [Ignore]
        public RatingData Rating
        {
            get { return rating ?? (rating = new RatingData { Count = RatingCount, Rating = RatingValue }); }
            set
            {
                if (value != null)
                {
                    RatingCount = value.Count;
                    RatingValue = value.Rating;
                    RatingChanged |= !value.Equals(rating);
                }
                SetProperty(ref rating, value);
            }
        }

        /// <summary>
        /// Copies the server fields; NeedUpdateSingles keeps its local value.
        /// </summary>
        public void Update(Series remote)
        {
            Id = remote.Id;
            SeriesId = remote.SeriesId;
            LanguageId = remote.LanguageId;
            Version = remote.Version;
            SeriesModelVersion = remote.SeriesModelVersion;
            Name = remote.Name;
            Description = remote.Description;
            SmallCover = remote.SmallCover;
            Cover = remote.Cover;
            Logo = remote.Logo;
            Count = remote.Count;
            IsBubble = remote.IsBubble;
            OwnerName = remote.OwnerName;
            IsFake = remote.IsFake;
            IsVisible = remote.IsVisible;
            IsFinished = remote.IsFinished;
            Rating = remote.Rating;
        }
    }
}
