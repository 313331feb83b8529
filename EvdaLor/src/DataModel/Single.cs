/*
 * Single is a stored comic issue row that also carries unstored related data: episodes, authors,
 * related singles, in-app and purchase info. Rating and previews are kept in plain columns
 * (RatingCount/RatingValue and SerializedPreview) and exposed through ignored wrapper properties.
 * Series lookups search Episodes by series id and fall back to defaults when nothing matches.
 * Update copies a freshly fetched remote Single over this one.
 */
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Models.Reader.ComicsMath;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("single")]
    public class Single : ObservableObject, IContentItem, IVersionable, IIdentity
    {
        /// <summary>
        /// Sentinel that GetInSeriesNumber returns when no episode number exists.
        /// </summary>
        public const int NoNumber = int.MinValue;

        const long MB = 1048576;
        [PrimaryKey]
        public int Id { get; set; }
        public int SingleId { get; set; }
        public int DefaultSeriesId { get; set; }
        public int LanguageId { get; set; }
        public long Version { get; set; }
        public long ContentVersion { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        public string SmallCover { get; set; }
        public string Cover { get; set; }

        public int InAppId { get; set; }

        public int PagesCount { get; set; }

        public int FilesCount { get; set; }

        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// Recomputed on each read against local time. It is true when the release date falls
        /// within the last 31 days or lies in the future.
        /// </summary>
        [Ignore]
        public bool IsNovel => ReleaseDate >= DateTime.Now.AddDays(-31);


        public int RatingCount
        {
            get;set;
        }

        public float RatingValue
        {
            get;set;
        }

        public bool IsFoliant { get; set; }

        public string AgeCode { get; set; }
        public int AgeId { get; set; }

        private InApp inApp;

        [Ignore]
        public InApp InApp
        {
            get { return inApp; }
            set { SetProperty(ref inApp, value); }
        }

        public string SerializedPreview
        {
            get;set;
        }

        public long RemoteFileSize
        {
            get; set;
        }

        /// <summary>
        /// Each get deserializes a new list from SerializedPreview, so changes to the returned list
        /// are lost unless the list is assigned back.
        /// </summary>
        [Ignore]
        public List<PagePreview> Previews
        {
            get {
                return this.SerializedPreview.Deserialize<List<PagePreview>>();
            }
            set
            {
                this.SerializedPreview = value.Serialize();
            }
        }

        private RatingData rating;
        [Ignore]
        public RatingData Rating
        {
            // Built lazily from the stored columns and then cached. After a null assignment, the
            // next read rebuilds it from the unchanged columns.
            get { return rating ?? (this.rating = new RatingData { Count = this.RatingCount, Rating = this.RatingValue }); }
            set
            {
                if (value != null)
                {
                    RatingCount = value.Count;
                    RatingValue = value.Rating;
                    // The new value is compared with the old cached value before SetProperty
                    // replaces it. Because of |=, the flag stays true once raised, until something
                    // sets it to false.
                    RatingChanged |= !value.Equals(rating);
                }
                SetProperty(ref rating, value);
            }
        }

        [Ignore]
        public string DisplayFileSize
        {
            get
            {
                return string.Format(AppResources.SingleFileSizeFormat, this.GetSizeInMb(RemoteFileSize));
            }
        }

        private string GetSizeInMb(long sizeInBytes)
        {
            // Scales to hundredths of a megabyte with truncating integer math. For example,
            // 1572864 bytes gives 150, formatted "1.50", and 2150000 bytes gives 205, formatted
            // "2.05".
            long valueIn100Mb = sizeInBytes * 100 / MB;
            return valueIn100Mb / 100 + "." + (valueIn100Mb % 100).ToString("00");
        }

        public bool IsBubble
        {
            get; set;
        } = true;

        public string GetDiscountOfFreeUrl()
        {
            // A free in-app item gets the fixed ribbon image. Otherwise this returns the in-app
            // icon URL, or null when InApp is null.
            return this.InApp?.IsFree == true ? "ico_ribbon_discount_free.png" : this.InApp?.IconImageUrl;
        }

        [Ignore]
        public bool RatingChanged { get;set; }

        [Ignore]
        public List<SeriesEpisode> Episodes { get; set; } = new List<SeriesEpisode>();
        [Ignore]
        public List<Author> Authors { get; set; } = new List<Author>();

        [Ignore]
        public List<SingleInFoliant> RelatedSingles { get; set; } = new List<SingleInFoliant>();

        private PurchasedSingle purchasedSingle;

        [Ignore]
        public PurchasedSingle PurchasedSingle
        {
            get { return purchasedSingle; }
            set { SetProperty(ref purchasedSingle, value); }
        }

        [Ignore]
        public SeriesEpisode DefaultEpisode { get; set; }

        public int GetInSeriesNumber(int seriesId)
        {
            try
            {
                // Enumerable.Single throws when no episode matches the series or more than one
                // does, and the catch turns both cases into NoNumber.
                var episode = this.Episodes.Single(e => e.SeriesId == seriesId);
                return episode.HasNumber ? episode.Number : NoNumber;
            }
            catch (Exception)
            {
                return NoNumber;
            }
        }
        /// <summary>
        /// Same lookup as GetInSeriesNumber, returning the localized no-number text wherever that
        /// method returns NoNumber.
        /// </summary>
        public string GetInseriesNumberString(int seriesId)
        {
            try
            {
                var episode = this.Episodes.Single(e => e.SeriesId == seriesId);
                return episode.HasNumber ? string.Format(AppResources.NumberFormat, episode.Number) : AppResources.SingleNoNumber;
            }
            catch (Exception)
            {
                return AppResources.SingleNoNumber;
            }
        }

        public EpisodeType GetEpisodeType(int seriesId)
        {
            try
            {
                return this.Episodes.Single(e => e.SeriesId == seriesId).EpisodeType;
            }
            catch (Exception)
            {
                // A missing or duplicated series episode is treated as the main story.
                return EpisodeType.MainStory;
            }
        }

        public List<string> GetImagesForGallery()
        {
            var preview = new List<string>();
            preview.AddRange(this.Previews.OrderBy(p => p.PageNumber).Select(p => p.ImageUrl));
            // With no previews, the gallery shows just the cover.
            if (preview.Count == 0)
                preview.Add(this.Cover);
            return preview;
        }

        public class PagePreview
        {
            public string ImageUrl { get; set; }
            public int PageNumber { get; set; }
            public string ThumbnailImageUrl { get; set; }
        }


        /// <summary>
        /// Copies server-side fields from remoteSingle. ReleaseDate, InApp, PurchasedSingle,
        /// DefaultEpisode and IsBubble keep their local values.
        /// </summary>
        public void Update(Single remoteSingle)
        {
            Id = remoteSingle.Id;
            Version = remoteSingle.Version;
            ContentVersion = remoteSingle.ContentVersion;
            SingleId = remoteSingle.SingleId;
            DefaultSeriesId = remoteSingle.DefaultSeriesId;
            LanguageId = remoteSingle.LanguageId;
            Name = remoteSingle.Name;
            InAppId = remoteSingle.InAppId;

            Description = remoteSingle.Description;

            SmallCover = remoteSingle.SmallCover;
            Cover = remoteSingle.Cover;

            PagesCount = remoteSingle.PagesCount;

            // Goes through the Rating setter, so RatingCount, RatingValue and RatingChanged update
            // too. remoteSingle.Rating is never null, because its getter builds one from its
            // columns.
            Rating = remoteSingle.Rating;
            // These lists are shared by reference with remoteSingle, not copied.
            Episodes = remoteSingle.Episodes;
            IsFoliant = remoteSingle.IsFoliant;
            FilesCount = remoteSingle.FilesCount;
            SerializedPreview = remoteSingle.SerializedPreview;

            AgeCode = remoteSingle.AgeCode;
            AgeId = remoteSingle.AgeId;
            Authors = remoteSingle.Authors;
            RelatedSingles = remoteSingle.RelatedSingles;
            RemoteFileSize = remoteSingle.RemoteFileSize;
        }
    }
}
