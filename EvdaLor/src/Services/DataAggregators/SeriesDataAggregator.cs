/*
 * Builds the sections of a series page and passes review, subscription and library calls through
 * to the services it is given. GetSeriesContentsAsunc loads the series' bundles and singles, drops
 * foliants and splits the rest into main-story episodes and tie-ins. When there are enough
 * main-story singles, they are grouped by release year, and each year group takes the bundles of
 * the same year. Bundles that match no year go into one untitled group placed first. Otherwise a
 * single untitled group holds all main-story singles and all bundles, and tie-ins always form a
 * final titled group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Services.DataAggregators
{
    class SeriesDataAggregator
    {
        private readonly IPrivateContentService privateContentService;
        private readonly IContentService contentService;
        private readonly IBundleService bundleService;
        private readonly ISubscriptionService subscriptionService;
        private readonly ISocialService socialService;

        public SeriesDataAggregator(IPrivateContentService privateContentService, IContentService contentService,
            IBundleService bundleService, ISubscriptionService subscriptionService, ISocialService socialService)
        {
            this.privateContentService = privateContentService;
            this.contentService = contentService;
            this.bundleService = bundleService;
            this.subscriptionService = subscriptionService;
            this.socialService = socialService;
        }

        public Task<List<Subscription>> GetSubscriptoins(int seriesId)
        {
            return subscriptionService.GetSubscriptoins(seriesId);
        }

        /// <summary>
        /// One accordion section: its singles, its bundles and a Year that is -1 when not grouped
        /// by year. LeftTitle and RightTitle stay null until SetCustomTitle or SetTitleByNumbers
        /// sets them along with HasAccordionHeader.
        /// </summary>
        public class SeriesGroup
        {
            public SeriesGroup(int seriesId, List<Single> singles, List<Bundle> bundles, int year = -1)
            {
                Singles = singles;
                Bundles = bundles;
                Year = year;
                HasAccordionHeader = false;
                SeriesId = seriesId;
            }

            public int SeriesId { get; }
            public List<Single> Singles { get; }
            public List<Bundle> Bundles { get; }
            public int Year { get; }
            public string LeftTitle { get; private set; }
            public string RightTitle { get; private set; }
            public bool HasAccordionHeader { get; private set; }

            public void SetCustomTitle(string leftPrat,string rightPart)
            {
                HasAccordionHeader = true;
                LeftTitle = leftPrat;
                RightTitle = rightPart;
            }

            /// <summary>
            /// The left title shows the year, and the right title shows the span of in-series
            /// numbers of the group's counted singles.
            /// </summary>
            public void SetTitleByNumbers()
            {
                HasAccordionHeader = true;
                LeftTitle = string.Format(AppResources.EpisodesFormat, Year);

                // Min starts at int.MaxValue and max at int.MinValue, so the first counted number
                // replaces both; if max is still int.MinValue after the loop, nothing was counted.
                const int emptyMin = int.MaxValue;
                const int emptyMax = int.MinValue;

                int min = emptyMin, max = emptyMax;

                foreach (var single in Singles)
                {
                    var num = single.GetInSeriesNumber(SeriesId);
                    // A number equal to int.MinValue is skipped because it would be
                    // indistinguishable from the empty-max sentinel checked below.
                    if (single.IsFoliant || num == int.MinValue)
                    {
                        continue;
                    }
                    min = Math.Min(num, min);
                    max = Math.Max(num, max);
                }

                // Worked cases: numbers 12, 14 and 13 give NumberRangeFormat(12, 14); only 7 gives
                // NumberFormat(7); no counted single gives an empty right title.
                if (max == emptyMax)
                {
                    RightTitle = string.Empty;
                }
                else if (max == min)
                {
                    RightTitle = string.Format(AppResources.NumberFormat, max);
                }
                else
                {
                    RightTitle = string.Format(AppResources.NumberRangeFormat, min, max);
                }
            }
        }

        public async Task<Response<List<SeriesGroup>>> GetSeriesContentsAsunc(int seriesId)
        {
            var allBundles = await bundleService.GetBundles(seriesId);
            var singlesResponse = await contentService.GetSinglesAsync(seriesId);

            // Newest-first order is kept in every list built from here, so groups and their
            // singles also run newest first.
            List<Single> noFoliants =
                singlesResponse.Data.Where(s => !s.IsFoliant).OrderByDescending(s => s.ReleaseDate).ToList();
            List<Single> singlesSeries = new List<Single>();
            List<Single> singlesTieIns = new List<Single>();

            foreach (var single in noFoliants)
            {
                var episode = single.GetEpisodeType(seriesId);
                // Any episode type other than MainStory goes to the tie-in group.
                if (episode == EpisodeType.MainStory)
                {
                    singlesSeries.Add(single);
                }
                else
                {
                    singlesTieIns.Add(single);
                }
            }

            var singlesGroups = new List<SeriesGroup>();
            // Below the threshold there is one group with no header, holding every main-story
            // single and every bundle.
            if (singlesSeries.Count >= Config.MinSinglesCountToGroupping)
            {
                // Afterwards allBundles holds only the bundles whose Year matched no main-story
                // single's release year.
                var groups = GetGroupsByYearAndRemoveUsedBundles(singlesSeries, seriesId, ref allBundles);
                if (allBundles.Count > 0)
                {
                    // The leftover-bundles group has no singles, Year -1 and no header, and it is
                    // added before the year groups.
                    SeriesGroup wilfulPurchasesGroup = new SeriesGroup(seriesId, new List<Single>(), allBundles);
                    singlesGroups.Add(wilfulPurchasesGroup);
                }
                // Year groups follow, newest year first, each titled by SetTitleByNumbers.
                singlesGroups.AddRange(groups.OrderByDescending(g => g.Year));
            }
            else
            {
                var singlesGroup = new SeriesGroup(seriesId, singlesSeries, allBundles);
                singlesGroups.Add(singlesGroup);
            }

            if (singlesTieIns.Count > 0)
            {
                // Tie-ins get no bundles and are always last, with a custom left title and an
                // empty right title.
                var tieInSingles = new SeriesGroup(seriesId, singlesTieIns, new List<Bundle>());
                tieInSingles.SetCustomTitle(AppResources.SeriesTieInsTitle,string.Empty);
                singlesGroups.Add(tieInSingles);
            }

            // ServerEnabled alone chooses between a success and a from-cache response; the groups
            // are built the same way in both cases.
            return singlesResponse.ServerEnabled ? Response.Success(singlesGroups) : Response.FromCahce(singlesGroups);
        }

        public ReviewProvider CreateReviewProvider(int seriesId, Action<Review> initReview)
        {
            return new ReviewProvider(socialService, seriesId, null, initReview);
        }

        public Task InvalidateUserLibrary()
        {
            return privateContentService.InvalidateLibrary();
        }

        public Task<Response<Review>> VoteForReviewAsync(Review review)
        {
            return socialService.VoteForReviewAsync(review);
        }

        public Task<Response<Review>> GetUserReviewAsync(int seriesId)
        {
            return socialService.GetMyReviewAsync(seriesId, null);
        }

        private IEnumerable<SeriesGroup> GetGroupsByYearAndRemoveUsedBundles(List<Single> allSingles, int seriesId,
            ref List<Bundle> allBundles)
        {
            var singlesGroups = new List<SeriesGroup>();

            // Groups are keyed by the calendar year of each single's release date; only years that
            // have at least one single produce a group.
            foreach (var grouped in allSingles.GroupBy(s => s.ReleaseDate.Date.Year))
            {
                var bundles = allBundles.Where(b => b.Year == grouped.Key);

                // Materialising the lazy Where with ToList before the removal loop below means
                // allBundles is not changed while that query still reads it.
                var singlesGroup = new SeriesGroup(seriesId, grouped.ToList(), bundles.ToList(), grouped.Key);
                singlesGroup.SetTitleByNumbers();
                singlesGroups.Add(singlesGroup);
                // Removing from the caller's list leaves only unmatched bundles. For example, with
                // bundles of 2019 and 2021 and singles from 2020 and 2021, the 2021 bundle joins
                // the 2021 group and the 2019 bundle stays behind.
                foreach (var bundle in singlesGroup.Bundles)
                {
                    allBundles.Remove(bundle);
                }
            }

            return singlesGroups;
        }
    }
}
