// Stands in for the EvdaLor backend: the catalogue and the shop (series, singles, price categories,
// the shop layout with its shelves, special promotions, bundles, subscriptions, friends'
// recommendations) and search.
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using Thrift.Collections;

namespace EvdaLor.Server
{
    public partial class BackendApi
    {
        private const int ShelfSize = 8;

        public List<ComicsLanguage> listLanguages(string sessionId) =>
            store.Catalog.Languages.Select(l => new ComicsLanguage { Id = l.Id, Code = l.Code ?? "", Name = l.Name ?? "" }).ToList();

        public THashSet<PriceCategory> listPriceCategories(string sessionId) =>
            new THashSet<PriceCategory>(store.Prices.Values.Select(p => new PriceCategory
            {
                Id = p.Id, TierId = p.TierId ?? "", IconImageUrl = store.PriceIcon(p.Id), Discount = p.Discount,
            }));

        private bool IsFree(int? priceCategoryId) =>
            priceCategoryId.HasValue && store.Prices.TryGetValue(priceCategoryId.Value, out var price) && string.IsNullOrWhiteSpace(price.TierId);

        private Identity SeriesIdentity(int seriesId) => new Identity { Id = seriesId, Version = store.Series[seriesId].Version };

        private Identity SingleIdentity(int singleId) => new Identity { Id = singleId, Version = store.Singles[singleId].Version };

        public THashSet<Identity> loadAvailableSeries(string sessionId) =>
            new THashSet<Identity>(store.Series.Keys.Select(SeriesIdentity));

        public THashSet<Identity> loadAvailableComics(string sessionId, int localizedSeriesId)
        {
            FindSeries(localizedSeriesId);
            return new THashSet<Identity>(store.SinglesOf(localizedSeriesId).Select(s => SingleIdentity(s.Id)));
        }

        public THashSet<ComicsSeriesDetails> loadSeriesDetails(string sessionId, THashSet<int> localizedSeriesIds) =>
            new THashSet<ComicsSeriesDetails>((localizedSeriesIds ?? new THashSet<int>())
                .Where(store.Series.ContainsKey).Select(id => ToSeriesDetails(store.Series[id])));

        public THashSet<ComicsSingleDetails> loadSingleDetails(string sessionId, THashSet<int> localizedSingleIds) =>
            new THashSet<ComicsSingleDetails>((localizedSingleIds ?? new THashSet<int>())
                .Where(store.Singles.ContainsKey).Select(id => ToSingleDetails(store.Singles[id])));

        #region Shop layout and promotions

        public ShopLayout getShopLayout(string sessionId, int languageId)
        {
            var viewer = Viewer(sessionId);
            var series = store.Series.Values.Where(s => s.LanguageId == languageId).ToList();
            if (series.Count == 0)
                series = store.Series.Values.ToList();
            var available = new HashSet<int>(series.Select(s => s.Id));
            return new ShopLayout
            {
                AvailableSeries = new THashSet<Identity>(series.Select(s => SeriesIdentity(s.Id))),
                Shelves = store.Catalog.Shelves.Select(shelf => new ComicsShelf
                {
                    Id = new Identity { Id = shelf.Id, Version = 1 },
                    Type = shelf.Type,
                    TitleEn = shelf.TitleEn ?? "",
                    TitleRu = shelf.TitleRu ?? "",
                    Singles = ShelfSingles(shelf, viewer).Where(s => available.Contains(s.SeriesId))
                        .Select(s => new ComicsShelfSingle { LocalizedSingleId = SingleIdentity(s.Id), LocalizedSeriesId = SeriesIdentity(s.SeriesId) })
                        .ToList(),
                }).ToList(),
                Promotions = ActivePromotions().ToList(),
                Bundles = getBundles(sessionId),
            };
        }

        /// <summary>The singles a shelf shows: New, Popular, Free and Discount shelves are worked out
        /// from the catalogue, Recommended from the viewer's friends' reviews, Custom ones are listed.</summary>
        private IEnumerable<SingleData> ShelfSingles(ShelfData shelf, UserRecord viewer)
        {
            var released = store.Singles.Values.Where(store.IsReleased).ToList();
            switch (shelf.Type)
            {
                case ComicsShelfType.New:
                    return released.OrderByDescending(s => s.ReleasedAt).ThenByDescending(s => s.Id).Take(ShelfSize);
                case ComicsShelfType.Popular:
                    return released.Select(s => (Single: s, Rating: store.RatingOf(s.SeriesId, s.Id)))
                        .Where(x => x.Rating.Count > 0)
                        .OrderByDescending(x => x.Rating.Rating).ThenByDescending(x => x.Rating.Count).ThenBy(x => x.Single.Id)
                        .Select(x => x.Single).Take(ShelfSize);
                case ComicsShelfType.Free:
                    return released.Where(s => IsFree(s.PriceCategory)).OrderBy(s => s.Id);
                case ComicsShelfType.Discount:
                    return released.Where(s => s.PriceCategory.HasValue && store.Prices.TryGetValue(s.PriceCategory.Value, out var p) && p.Discount > 0);
                case ComicsShelfType.Recommended:
                    return viewer == null ? Enumerable.Empty<SingleData>()
                        : Recommendations(viewer).Select(r => store.Singles[r.SingleId.Value]).Distinct();
                default:
                    return shelf.Singles.Where(store.Singles.ContainsKey).Select(id => store.Singles[id]);
            }
        }

        public THashSet<SpecialPromotion> getSpecialPromotions(string sessionId) => new THashSet<SpecialPromotion>(ActivePromotions());

        private IEnumerable<SpecialPromotion> ActivePromotions()
        {
            foreach (var data in store.Catalog.Promotions)
            {
                var start = Store.ParseDay(data.Start) ?? DateTime.MinValue;
                var end = Store.ParseDay(data.End)?.AddDays(1) ?? DateTime.MaxValue;
                if (Now < start || Now >= end)
                    continue;
                var promotion = new SpecialPromotion { Type = data.Type, ImageUrl = store.Image(data.Image) };
                if (data.Start != null) promotion.StartDate = data.Start;
                if (data.End != null) promotion.EndDate = data.End;
                if (data.Type == SpecialPromotionType.Series && data.SeriesId.HasValue && store.Series.ContainsKey(data.SeriesId.Value))
                    promotion.LocalizedSeriesId = SeriesIdentity(data.SeriesId.Value);
                if (data.Type == SpecialPromotionType.Shelf && data.ShelfId.HasValue)
                    promotion.ComicsShelfId = new Identity { Id = data.ShelfId.Value, Version = 1 };
                if (data.Type == SpecialPromotionType.Url && data.Url != null)
                    promotion.Url = data.Url;
                yield return promotion;
            }
        }

        public List<Bundle> getBundles(string sessionId) =>
            store.Bundles.Values.Select(b => new Bundle
            {
                Id = b.Id,
                PriceCategoryId = b.PriceCategory,
                TitleEn = b.TitleEn ?? "",
                TitleRu = b.TitleRu ?? "",
                DescriptionEn = b.DescriptionEn ?? "",
                DescriptionRu = b.DescriptionRu ?? "",
                ArchiveLocalizedSeriesId = b.SeriesId,
                ArchiveYear = b.Year,
                LocalizedSingleIds = b.Singles.ToList(),
            }).ToList();

        /// <summary>A monthly subscription for each series that sells one, with the viewer's state.</summary>
        public List<Subscription> getAvailableSubscriptions(string sessionId)
        {
            var viewer = Viewer(sessionId);
            var result = new List<Subscription>();
            foreach (var series in store.Series.Values.Where(s => s.SubscriptionPriceCategory.HasValue))
            {
                var subscription = new Subscription
                {
                    Identity = new SubscriptionIdentity { Type = SubscriptionType.Monthly, LocalizedSeriesId = series.Id },
                    PriceCategoryId = series.SubscriptionPriceCategory.Value,
                    IsActive = false,
                    IsProlongable = !series.IsFinished,
                };
                if (viewer != null && viewer.Subscriptions.TryGetValue(series.Id, out var paid))
                {
                    subscription.IsActive = paid.To > Now;
                    subscription.ActivatedAt = Store.Moment(paid.From);
                    subscription.ExpiresAt = Store.Moment(paid.To);
                    subscription.ProlongableTo = Store.Moment(paid.To.AddMonths(1));
                }
                result.Add(subscription);
            }
            return result;
        }

        #endregion

        #region Friends' recommendations

        /// <summary>Singles the user's friends rated four stars or more and the user doesn't own yet.</summary>
        private IEnumerable<ReviewRecord> Recommendations(UserRecord user)
        {
            var friends = store.FriendsOf(user.Id);
            return store.Reviews.Values
                .Where(r => r.SingleId.HasValue && r.Stars >= 4 && friends.Contains(r.UserId) && !store.Owns(user, r.SingleId.Value))
                .OrderByDescending(r => r.Stars).ThenByDescending(r => r.CreatedAt);
        }

        public THashSet<ComicsSingleFriendRecommendation> getComicsSingleFriendRecommendations(string sessionId, int userId)
        {
            var user = RequireUser(sessionId, userId);
            return new THashSet<ComicsSingleFriendRecommendation>(Recommendations(user).Select(r => new ComicsSingleFriendRecommendation
            {
                LocalizedSingleId = SingleIdentity(r.SingleId.Value),
                LocalizedSeriesId = SeriesIdentity(r.SeriesId),
                Friend = ToUserProfile(store.Users[r.UserId]),
                Stars = r.Stars,
            }));
        }

        #endregion

        #region Search

        public SearchResult search(string sessionId, string pattern, List<SearchCategory> categories)
        {
            var text = (pattern ?? "").Trim();
            var wanted = new HashSet<SearchCategory>(categories ?? new List<SearchCategory>());
            bool Matches(string value) => text.Length > 0 && value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
            var viewer = Viewer(sessionId);
            return new SearchResult
            {
                Series = !wanted.Contains(SearchCategory.Series) ? new List<ComicsSeriesDetails>()
                    : store.Series.Values.Where(s => Matches(s.Title)).OrderBy(s => s.Title).Select(ToSeriesDetails).ToList(),
                Singles = !wanted.Contains(SearchCategory.Single) ? new List<ComicsSingleDetails>()
                    : store.Singles.Values.Where(s => store.IsReleased(s) && Matches(s.Title)).OrderBy(s => s.Title).Select(ToSingleDetails).ToList(),
                Users = !wanted.Contains(SearchCategory.Users) ? new List<UserProfile>()
                    : store.Users.Values
                        .Where(u => u != viewer && !string.IsNullOrEmpty(u.Nickname)
                                    && (Matches(u.Nickname) || Matches(u.FirstName) || Matches(u.LastName) || Matches($"{u.FirstName} {u.LastName}")))
                        .OrderBy(u => u.Nickname).Take(50).Select(ToUserProfile).ToList(),
            };
        }

        #endregion
    }
}
