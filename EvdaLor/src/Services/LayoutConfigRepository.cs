/*
 * Builds the shop layout from one remote response and caches it in memory. Syncronize runs under a
 * lock on the instance and only while _layoutLoaded is false. It pushes the available series to
 * the content service, replaces the stored promotions, resolves every shelf's single ids in one
 * batch and orders each shelf by its type in FillShelf. Bundles are updated last. SetNeedReload
 * clears the flag so that the next GetShelves or uncached GetFeatured fetches again. Promotions
 * are read from local storage at construction, so GetFeatured(true) has data before any sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Localization;
using EvdaLor.Utils;
using Promotion = EvdaLor.DataModel.Promotion;
using Single = EvdaLor.DataModel.Single;
using Thrift.Collections;
namespace EvdaLor.Services
{
    /// <summary>
    /// Pairs a single with the series it is shown under. Nickname, avatar and stars are set only
    /// through the five-argument constructor, which the friends shelf uses.
    /// </summary>
    public class RecomendedSingle
    {
        public readonly Single Single;
        public readonly int LocalizedSeriesId;

        public readonly string Nickname;
        public readonly string AvatrUrl;
        public readonly int Stars;
        public RecomendedSingle(Single single, int localizedSeriesId)
        {
            Single = single;
            LocalizedSeriesId = localizedSeriesId;
            Nickname = null;
            AvatrUrl = null;
            Stars = 0;
        }

        public RecomendedSingle(Single single, int localizedSeriesId, string nickname, string avatar, int stars)
        {
            Single = single;
            AvatrUrl = avatar;
            Nickname = nickname;
            Stars = stars;
            LocalizedSeriesId = localizedSeriesId;
        }

        /// <summary>
        /// Depends only on Nickname, so a friend recommendation built with a null nickname counts
        /// as not recommended.
        /// </summary>
        public bool IsRecomended { get { return Nickname != null; }}
    }

    public class ShelfInfo
    {
        public ShelfInfo(int id, string titleEn, string titleRu, ShelfType type, DateTime startDate, DateTime endDate)
        {
            Id = id;
            TitleEn = titleEn;
            TitleRu = titleRu;
            Type = type;
            StartDate = startDate;
            EndDate = endDate;
        }

        public int Id { get; }
        /// <summary>
        /// Computed on every read by LanguageHelper.Translate from the two stored titles, so it
        /// follows language changes without rebuilding the shelf.
        /// </summary>
        public string Title {get { return LanguageHelper.Translate(TitleRu, TitleEn); }}
        public string TitleEn { get; }
        public string TitleRu { get; }
        public ShelfType Type { get; }
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        /// <summary>
        /// Settable because shelves come from Convert without singles; FillShelf assigns this list
        /// afterwards.
        /// </summary>
        public IList<RecomendedSingle> Singles { get; set; }
    }

    internal class LayoutConfigRepository : ILayoutConfigRepository
    {
        private readonly IContentService _contentService;
        private readonly IRemoteRepository _remoteRepository;
        private readonly ILocalRepository _localRepository;
        private readonly IUserService _userService;
        private readonly IBundleService _bundleService;

        /// <summary>
        /// Set only when the layout loaded, so a failed load is retried on the next call.
        /// </summary>
        private bool _layoutLoaded;
        /// <summary>
        /// The same list instance is kept for the object's lifetime: SyncPromotions refills it in
        /// place and GetFeatured hands out copies.
        /// </summary>
        private readonly List<Promotion> _promotions;
        /// <summary>
        /// GetShelves returns this list itself, so callers holding it see it cleared and refilled
        /// by later syncs.
        /// </summary>
        private readonly List<ShelfInfo> _shelves = new List<ShelfInfo>();

        public LayoutConfigRepository(IContentService contentService, IRemoteRepository remoteRepository, ILocalRepository localRepository, IUserService userService, IBundleService bundleService)
        {
            _contentService = contentService;
            _remoteRepository = remoteRepository;
            _localRepository = localRepository;
            _userService = userService;
            _bundleService = bundleService;
            _promotions = _localRepository.GetAll<Promotion>();
        }

        public bool Syncronized => _layoutLoaded;

        public void Syncronize()
        {
            lock (this)
            {
                if (_layoutLoaded)
                    return;
                try
                {
                    // On a failed response the old shelves and promotions stay as they were.
                    var response = _remoteRepository.GetShopLauyout(1);
                    if (!response.IsSuccess)
                        return;

                    // Shelves are cleared only after a successful response. If a later step
                    // throws, the list may stay partly filled and the flag stays false, so the
                    // next call clears it and builds it again.
                    _shelves.Clear();
                    _contentService.Syncronize(response.Data.AvailableSeries);
                    SyncPromotions(response.Data.Promotions);

                    // Ids from all shelves go into one set so that GetSingles is called once, and
                    // a single shown on several shelves is requested once.
                    var set = new THashSet<Identity>();
                    foreach (var shelf in response.Data.Shelves)
                        foreach (var single in shelf.Singles)
                            set.Add(single.LocalizedSingleId);

                    // Keyed by the int Id, which is why lookups below use LocalizedSingleId.Id
                    // rather than the Identity itself.
                    var singleDictionary = _contentService.GetSingles(set).ToDictionary(s => s.Id);

                    foreach (var shelf in response.Data.Shelves)
                    {
                        var singles = new List<SingleInSeries>();
                        foreach (var single in shelf.Singles)
                        {
                            // Singles the content service does not return are skipped without
                            // error, so a shelf can end up shorter than the layout lists, or
                            // empty.
                            if(singleDictionary.ContainsKey(single.LocalizedSingleId.Id))
                                singles.Add(new SingleInSeries(singleDictionary[single.LocalizedSingleId.Id], single.LocalizedSeriesId.Id));
                        }
                        _shelves.Add(FillShelf(shelf.Convert(), singles));
                    }

                    // The flag is set after bundles, so an exception anywhere above leaves the
                    // layout marked as not loaded.
                    _bundleService.UpdateBundles(response.Data.Bundles.Convert());
                    _layoutLoaded = true;
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed; callers of GetShelves get whatever
                    // _shelves holds at that point.
                    Logger.Error(e.Message, "Syncronize");
                }
            }
        }

        public void SetNeedReload()
        {
            _layoutLoaded = false;
        }

        /// <summary>
        /// Syncronize returns at once when already loaded, so this is cheap after the first
        /// success.
        /// </summary>
        public List<ShelfInfo> GetShelves()
        {
            Syncronize();
            return _shelves;
        }

        /// <summary>
        /// With cached true no network call is made and the promotions are those from the last sync
        /// or from local storage.
        /// </summary>
        public List<Promotion> GetFeatured(bool cached)
        {
            lock(this)
            {
                if (!cached)
                    Syncronize();

                return _promotions.ToList();
            }
        }

        /// <summary>
        /// Clears the in-memory list and the local table, then stores the converted promotions in
        /// both, so the table mirrors the server's latest set.
        /// </summary>
        private void SyncPromotions(IEnumerable<API.SpecialPromotion> remotePromotions)
        {
            lock (this)
            {
                _promotions.Clear();
                _localRepository.Drop<Promotion>();
                _promotions?.AddRange(remotePromotions.Select(p => p.Convert()));
                if (_promotions != null) _localRepository.InsertAll(_promotions);
            }
        }

        private class SingleInSeries
        {
            public readonly Single Single;
            public readonly int LocalizedSeiesId;

            public SingleInSeries(Single single, int localizedSeiesId)
            {
                Single = single;
                LocalizedSeiesId = localizedSeiesId;
            }
        }

        /// <summary>
        /// Chooses the order of a shelf by its type. Popular sorts by rating count, then rating,
        /// both descending; counts 20, 10 and 10 with ratings 3.0, 4.5 and 4.0 give the order 20,
        /// then 10 at 4.5, then 10 at 4.0. Singles without a Rating get a null key and sort last.
        /// </summary>
        private ShelfInfo FillShelf(ShelfInfo shelf, IEnumerable<SingleInSeries> singles)
        {
            if (shelf.Type == ShelfType.New)
            {
                shelf.Singles = singles.Select(s => new RecomendedSingle(s.Single, s.LocalizedSeiesId)).ToList();
            }
            else if(shelf.Type == ShelfType.Popular)
            {
				shelf.Singles = singles.Select(s => new RecomendedSingle(s.Single, s.LocalizedSeiesId)).OrderByDescending(s => s.Single.Rating?.Count).ThenByDescending(s => s.Single.Rating?.Rating).ToList();
            }
            else if (shelf.Type == ShelfType.Friends && _userService.IsLoggedIn)
            {
                // The friends shelf ignores the singles passed in and fills itself from a separate
                // request.
                var response = _remoteRepository.GetFriendRecomendationInfo();
                shelf.Singles = new List<RecomendedSingle>();
                // A failed request leaves the shelf with an empty list rather than null.
                if (!response.IsSuccess)
                    return shelf;

                var singleDictionary = _contentService.GetSingles(new THashSet<Identity>(response.Data.Select(r => r.LocalizedSingleId))).ToDictionary(s => s.Id);

                foreach (var recomendation in response.Data)
                {
                    // An exception on one recommendation drops only that entry.
                    try
                    {
                        Single single;
                        if (singleDictionary.TryGetValue(recomendation.LocalizedSingleId.Id, out single))
                        {
                            var nickname = recomendation.Friend.Convert();
                            shelf.Singles.Add(new RecomendedSingle(single, recomendation.LocalizedSeriesId.Id, nickname.NickName,
                                nickname.SmallAvatarUrl, recomendation.Stars));
                        }
                    }
                    catch (Exception)
                    { }
                }
                // LINQ ordering is stable, so recommendations with equal stars keep the response's
                // order.
                shelf.Singles = shelf.Singles.OrderByDescending(s => s.Stars).ToList();
            }
            else
            {
				// Newest release first for New-like shelves not matched above.
				shelf.Singles = singles.Select(s => new RecomendedSingle(s.Single, s.LocalizedSeiesId)).OrderByDescending(s => s.Single.ReleaseDate).ToList();
            }
            return shelf;
        }
    }
}
