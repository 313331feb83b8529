/*
 * Keeps an in-memory cache of series and singles, refreshes it from the remote repository and
 * writes changes back to the local repository. Initialize fills the caches once from local storage
 * and links episodes, authors and foliant entries onto their singles. Syncronize then fetches
 * remote series identities and refetches the series whose version differs. The public getters call
 * Initialize for cached reads or Syncronize for fresh ones before filtering the caches. Per-series
 * single lists are reloaded lazily while a series is flagged NeedUpdateSingles. Most methods lock
 * on seriesCache, which is reentrant, so a getter can call Syncronize while already holding it.
 */
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Thrift.Collections;
using Xamarin.Forms;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Services
{
    internal class ContentService : IContentService
    {
        /// <summary>
        /// Periodically runs UpdateRatings to persist rating changes. The 10 passed to it in the
        /// constructor is handed over unchanged.
        /// </summary>
        private readonly UpdateChecker ratingUpdater;

        private readonly ILocalRepository localRepository;
        private readonly IRemoteRepository remoteRepository;
        private readonly FreeComicsService freeComicsService;

        /// <summary>
        /// Cleared by SetNeedReload and at the start of Syncronize, and set only after a full
        /// series update completes. While it is true, Syncronize without explicit ids returns at
        /// once.
        /// </summary>
        private bool syncronized;
        private bool initialized;
        /// <summary>
        /// Starts at MinValue so the first SetNeedReload always passes the ten-second throttle.
        /// </summary>
        private DateTime lastReloadTime = DateTime.MinValue;

        /// <summary>
        /// Singles found by Initialize with no episodes or no default episode. FixLostEpisodes
        /// refetches them on the next synchronization.
        /// </summary>
        private List<Single> forgottensSingles = new List<Single>();
        /// <summary>
        /// Besides holding series by id, this dictionary is the lock object for all caches and
        /// flags in this class.
        /// </summary>
        private readonly Dictionary<int, Series> seriesCache = new Dictionary<int, Series>();
        private readonly Dictionary<int, Single> singleCache = new Dictionary<int, Single>();
        /// <summary>
        /// Maps a series id to the singles that have an episode in that series. Filled from stored
        /// episodes during Initialize and replaced per series by UpdateSingleInSeries.
        /// </summary>
        private readonly Dictionary<int, List<Single>> singleInSeriesCache = new Dictionary<int, List<Single>>();

        public ContentService(
            ILocalRepository localRepository,
            IRemoteRepository remoteRepository,
            FreeComicsService freeComicsService)
        {
            this.localRepository = localRepository;
            this.remoteRepository = remoteRepository;
            this.freeComicsService = freeComicsService;

            this.ratingUpdater = new UpdateChecker(10, this.UpdateRatings);

            // Also flushes pending rating changes when the app posts the "AppSuspended" message,
            // so they are not held only in memory.
            MessagingCenter.Subscribe<App>(this, "AppSuspended", app =>
            {
                this.UpdateRatings();
            });
        }

        public bool Syncronized
        {
            get { return this.syncronized; }
        }

        /// <summary>
        /// Loads the caches from the local repository once per instance. Later calls return early
        /// because initialized stays true.
        /// </summary>
        private void Initialize()
        {
            // Unlocked fast path; the flag is checked again under the lock so two threads cannot
            // both load.
            if (initialized)
            {
                return;
            }

            lock (this.seriesCache)
            {
                if (initialized)
                {
                    return;
                }

                // Only the two id caches are cleared here; singleInSeriesCache is not touched.
                this.seriesCache.Clear();
                this.singleCache.Clear();

                var loadedSeries = this.localRepository.GetAll<Series>();
                var loadedSingles = this.localRepository.GetAll<Single>();
                var loadedEpisodes = this.localRepository.GetAll<SeriesEpisode>();
                var loadedAuthors = this.localRepository.GetAll<Author>();
                var loadedSingleInFoliant = this.localRepository.GetAll<SingleInFoliant>();

                foreach (var series in loadedSeries)
                {
                    // Dictionary.Add throws on a repeated id, so stored series ids and stored
                    // single ids must each be unique.
                    this.seriesCache.Add(series.Id, series);
                }

                foreach (var single in loadedSingles)
                {
                    this.singleCache.Add(single.Id, single);
                }

                // Every episode, author and foliant link must reference a stored single; otherwise
                // the indexer throws KeyNotFoundException and initialization stops with
                // initialized still false.
                foreach (var episode in loadedEpisodes)
                {
                    var outerSingle = this.singleCache[episode.SingleId];
                    outerSingle.Episodes.Add(episode);
                    // An episode becomes the default episode when it belongs to the single's
                    // DefaultSeriesId. With several matching episodes, the last one loaded wins.
                    if (episode.SeriesId == outerSingle.DefaultSeriesId)
                        outerSingle.DefaultEpisode = episode;
                    // The single is listed under every series it has an episode in. For example,
                    // episodes in series 3 and 7 put it in both lists.
                    this.AddSingleToSeries(outerSingle, episode.SeriesId);
                }

                foreach (var author in loadedAuthors)
                {
                    this.singleCache[author.SingleId].Authors.Add(author);
                }

                foreach (var related in loadedSingleInFoliant)
                {
                    // Links are grouped on the foliant. GetRelatedSinglesAsync later reads the
                    // SingleId of each link to load the contained singles.
                    this.singleCache[related.FoliantId].RelatedSingles.Add(related);
                }

                this.FindLostEpisodes(loadedSingles);
                // Rating auto-update starts only after the caches exist, because UpdateRatings
                // reads them.
                ratingUpdater.StartAutoUpdate();
                initialized = true;
            }
        }

        /// <summary>
        /// Marks the service as unsynchronized so the next parameterless Syncronize contacts the
        /// server. Without force this is throttled: a call at 0s takes effect, a call at 5s is
        /// ignored, and a call at 11s takes effect again.
        /// </summary>
        public void SetNeedReload(bool force = false)
        {
            lock (this.seriesCache)
            {
                if (force || DateTime.Now - this.lastReloadTime > TimeSpan.FromSeconds(10))
                {
                    this.syncronized = false;
                    this.lastReloadTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Brings the series cache up to date with the server. When allSeriesIds is supplied, the
        /// sync always runs with those identities and the remote series list is not fetched.
        /// </summary>
        public void Syncronize(IEnumerable<Identity> allSeriesIds = null)
        {
            lock (this.seriesCache)
            {
                this.Initialize();

                if (allSeriesIds == null && this.syncronized)
                {
                    return;
                }

                Logger.Debug("Start syncronization");

                this.syncronized = false;
                // Retries singles that were stored without episodes before the series pass, so
                // they get listed under their series.
                this.FixLostEpisodes();


                if (allSeriesIds == null)
                {
                    var response = this.remoteRepository.GetAllSeries();
                    if (!response.IsSuccess)
                    {
                        // On a failed response the method returns with syncronized still false, so
                        // the next call tries again.
                        return;
                    }
                    allSeriesIds = response.Data;
                }

                // Versions are always compared here, so any series whose local version differs
                // from the server identity is refetched.
                this.UpdateSeriesCache(allSeriesIds.ToList(), true);
                this.syncronized = true;
                Logger.Debug("End syncronization");
            }
        }

        /// <summary>
        /// Returns up to count novel singles, newest release first, with unpurchased ones ahead of
        /// purchased ones. cached=false forces a server sync first.
        /// </summary>
        public Task<IEnumerable<Single>> GetNovelsAsync(bool cached, int count = 36)
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    if (!cached)
                        Syncronize();
                    else
                        Initialize();

                    var singles = this.singleCache.Values
                            .Where(s => s.IsNovel)
                            .OrderByDescending(s => s.ReleaseDate)
                            .ToList();

                    // Union keeps the order of the first sequence and then appends the rest. For
                    // example, [A purchased, B, C purchased] becomes B, A, C.
                    return singles
                        .Where(s => s.PurchasedSingle == null)
                        .Union(singles.Where(s => s.PurchasedSingle != null))
                        .Take(count);
                }
            });
        }

        public async Task<IEnumerable<Single>> GetFreeAsync(bool cached, int count = 36)
        {
            var t = await Task.Run(() =>
            {
                // The free-comics list is refreshed outside the content lock, before IsFree is
                // queried.
                this.freeComicsService.Syncronize();
                lock (this.seriesCache)
                {
                    if (!cached)
                        Syncronize();
                    else
                        Initialize();

                    return this.singleCache.Values
                            .Where(s => freeComicsService.IsFree(s.InAppId))
                            .OrderByDescending(s => s.ReleaseDate)
                            .ToList()
                            .Take(count);
                }
            });
            return t;
        }

        /// <summary>
        /// Returns every cached single. Here cached=true calls Syncronize and false calls only
        /// Initialize, the reverse of the other getters.
        /// </summary>
        public Task<List<Single>> GetAllSingles(bool cached = true)
        {
            return Task.Run(() =>
            {
                if (cached)
                    Syncronize();
                else
                    Initialize();

                lock (this.seriesCache)
                {
                    return this.singleCache.Values.ToList();
                }
            });
        }

        /// <summary>
        /// Blocking counterpart of GetFreeAsync with the same filtering and ordering.
        /// </summary>
        public List<Single> GetFree(bool cached, int count = 36)
        {
            this.freeComicsService.Syncronize();
            lock (this.seriesCache)
            {
                if (!cached)
                    Syncronize();
                else
                    Initialize();

                return
                    this.singleCache.Values.Where(s => freeComicsService.IsFree(s.InAppId))
                        .OrderByDescending(s => s.ReleaseDate)
                        .ToList()
                        .Take(count).ToList();
            }
        }

        /// <summary>
        /// Collects singles from every series whose IsBubble is false, in dictionary enumeration
        /// order, and cuts the result at count. Each such series may trigger its own remote
        /// single-list request.
        /// </summary>
        public Task<IEnumerable<Single>> GetBubbleVisionSingles(bool cached, int count = 36)
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    if (!cached)
                        Syncronize();
                    else
                        Initialize();

                    var series = this.seriesCache.Values.Where(s => !s.IsBubble);
                    var returnedSingles = new List<Single>();

                    foreach (var s in series)
                    {
                        this.UpdateSingleInSeries(s.Id);
                        List<Single> singles;
                        // A series whose single list could not be loaded contributes nothing.
                        returnedSingles.AddRange(this.singleInSeriesCache.TryGetValue(s.Id, out singles) ? singles : new List<Single>());
                    }
                    return returnedSingles.Take(count);
                }
            });
        }

        /// <summary>
        /// Refreshes one series from the server, then its single list. The result is tagged
        /// FromCahce when the single list could not be reloaded and Success otherwise.
        /// </summary>
        public Task<Response<List<Single>>> GetSinglesAsync(int seriesId)
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    Initialize();
                    Logger.Debug($"seriesId={seriesId}");

                    var seriesResponse = remoteRepository.GetSeriesDetails(new THashSet<int> { seriesId });
                    if (seriesResponse.IsSuccess)
                        this.UpdateSeries(seriesResponse.Data.First());
                    else
                        this.syncronized = false;

                    // The series must already be cached or just returned by the server, because
                    // UpdateSingleInSeries indexes seriesCache directly and throws otherwise.
                    this.UpdateSingleInSeries(seriesId);

                    List<Single> singles;
                    var returnedSingles = this.singleInSeriesCache.TryGetValue(seriesId, out singles) ? singles.ToList() : new List<Single>();
                    // NeedUpdateSingles is still true only if the reload failed, so the list
                    // returned is whatever was cached before.
                    return this.seriesCache[seriesId].NeedUpdateSingles ? Response.FromCahce(returnedSingles) : Response.Success(returnedSingles);
                }
            });
        }

        /// <summary>
        /// Filters the cached single list of a series for foliants without contacting the server.
        /// An unloaded series yields an empty sequence.
        /// </summary>
        public Task<IEnumerable<Single>> GetFoliantsAsync(int seriesId)
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    Initialize();
                    Logger.Debug($"seriesId={seriesId}");

                    List<Single> singles;
                    var foliants = this.singleInSeriesCache.TryGetValue(seriesId, out singles)
                        ? singles.Where(s => s.IsFoliant)
                        : new List<Single>();

                    return foliants;
                }
            });
        }

        public Task<List<Series>> GetAllSeriesAsync()
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    this.Syncronize();
                    return this.seriesCache.Values.ToList();
                }
            });
        }

        /// <summary>
        /// Looks up the foliant directly in singleCache, so singleId must already be cached, then
        /// loads the contained singles by id without version checks.
        /// </summary>
        public Task<List<Single>> GetRelatedSinglesAsync(int singleId)
        {
            return Task.Run(() =>
            {
                lock (this.seriesCache)
                {
                    var currentSingle = this.singleCache[singleId];
                    return GetSingles(currentSingle.RelatedSingles.Select(c => c.SingleId));
                }
            });
        }

        /// <summary>
        /// Converts plain ids to identities and loads without version comparison, so cached singles
        /// are returned as they are.
        /// </summary>
        public List<Single> GetSingles(IEnumerable<int> singlesId, bool onlyCached = false)
        {
            return this.GetSingles(singlesId.ToIdetitySet(), false, onlyCached);
        }

        public List<Series> GetSeries(IEnumerable<int> seriesIds)
        {
            return this.GetSeries(seriesIds.ToIdetitySet(), false);
        }

        /// <summary>
        /// Returns cached series for the identities, refetching missing ones and, when
        /// checkVersions is set, those with a different version. Series the server did not return
        /// are left out, so the result may be shorter than the input.
        /// </summary>
        public List<Series> GetSeries(IEnumerable<Identity> identities, bool checkVersions = true, bool onlyCached = false)
        {
            lock (this.seriesCache)
            {
                var ids = identities != null ? identities.ToList() : null;
                if (ids == null || ids.Count == 0)
                {
                    return new List<Series>();
                }

                if (onlyCached)
                {
                    // With onlyCached a full sync happens only when some requested id is not
                    // cached at all.
                    this.Initialize();
                    if (ids.Any(i => !this.seriesCache.ContainsKey(i.Id)))
                    {
                        this.Syncronize();
                    }
                }
                else
                {
                    this.Syncronize();
                }

                Logger.Debug($"checkVersions={checkVersions}; seriesIds: {ids.Log()}");
                this.UpdateSeriesCache(ids, checkVersions);

                var resultSeries = new List<Series>();
                foreach (var identity in ids)
                {
                    Series series;
                    if (this.seriesCache.TryGetValue(identity.Id, out series))
                    {
                        resultSeries.Add(series);
                    }
                }

                Logger.Debug($"result series: {resultSeries.GetLocalVesions().Log()}");

                return resultSeries;
            }
        }

        /// <summary>
        /// Uses cached instances when id, version and model version 1 all match, and merges the
        /// rest into the cache. The result lists reused series first and merged ones after, not in
        /// input order.
        /// </summary>
        public List<Series> GetCachedSeries(List<Series> series)
        {
            lock (this.seriesCache)
            {
                var cachedSeries = new List<Series>();
                var newSeries = new List<Series>();
                foreach (var s in series)
                {
                    Series fromCache;
                    if (seriesCache.TryGetValue(s.Id, out fromCache) && fromCache.Version == s.Version && fromCache.SeriesModelVersion == 1)
                    {
                        cachedSeries.Add(fromCache);
                        continue;
                    }
                    else
                    {
                        newSeries.Add(s);
                    }
                }
                // Merged series are flagged NeedUpdateSingles and written to the local repository.
                cachedSeries.AddRange(this.UpdateSeriesImpl(newSeries));

                return cachedSeries;
            }
        }

        /// <summary>
        /// Same as GetCachedSeries for singles, but matching on id and version only. Merged singles
        /// also get their episode, author and related-link rows updated.
        /// </summary>
        public List<Single> GetCachedSingles(List<Single> singles)
        {
            lock (this.seriesCache)
            {
                var cachedSingles = new List<Single>();
                var newSingles = new List<Single>();
                foreach (var s in singles)
                {
                    Single fromCache;
                    if (singleCache.TryGetValue(s.Id, out fromCache) && fromCache.Version == s.Version)
                    {
                        cachedSingles.Add(fromCache);
                        continue;
                    }
                    else
                    {
                        newSingles.Add(s);
                    }
                }
                cachedSingles.AddRange(this.UpdateSinglesImpl(newSingles));

                return cachedSingles;
            }
        }

        /// <summary>
        /// Returns singles for the identities, fetching uncached ones and, with checkVersions,
        /// version mismatches. If that fetch fails, stale cached copies are returned instead, and
        /// ids never cached are dropped.
        /// </summary>
        public List<Single> GetSingles(IEnumerable<Identity> identities, bool checkVersions = true, bool onlyCached = false)
        {
            lock (this.seriesCache)
            {
                List<Single> consistentSingles;
                var ids = identities.ToList();
                if (ids.Count == 0)
                    return new List<Single>();

                // Unlike GetSeries, onlyCached here never triggers a sync, even for ids missing
                // from the cache.
                if (onlyCached)
                    this.Initialize();
                else
                    this.Syncronize();

                Logger.Debug($"checkVersions={checkVersions}; singlesIds: {ids.Log()}");
                var updatedIds = this.GetSinglesForUpdate(ids, out consistentSingles, checkVersions);
                Logger.Debug($"dirty singles: {updatedIds.Log()}");

                List<Single> loadedSingles;
                if (this.TryLoadSingles(updatedIds, out loadedSingles))
                {
                    consistentSingles.AddRange(loadedSingles);
                }
                else
                {
                    foreach (var id in updatedIds)
                    {
                        Single local;
                        if (singleCache.TryGetValue(id.Id, out local))
                        {
                            consistentSingles.Add(local);
                        }
                    }
                }

                Logger.Debug($"result singles: {consistentSingles.GetLocalVesions().Log()}");
                return consistentSingles;
            }
        }

        /// <summary>
        /// Returns null when the single is neither cached nor returned by the server.
        /// </summary>
        public Single GetSingle(int id)
        {
            return GetSingles(id.ToIdetitySet(), false).FirstOrDefault();
        }

        public Series GetSeries(int id, bool onlyCached = false)
        {
            return GetSeries(id.ToIdetitySet(), false, onlyCached).FirstOrDefault();
        }

        /// <summary>
        /// Counts singles in the series whose purchase has a read state marked read. Missing
        /// purchase or reading state counts as unread, and an unloaded series gives 0.
        /// </summary>
        public int GetReadenSinglesCount(int seriesId)
        {
            lock (this.seriesCache)
            {
                List<Single> singleInSeries;
                if (this.singleInSeriesCache.TryGetValue(seriesId, out singleInSeries))
                {
                    return singleInSeries.Count(s => s.PurchasedSingle?.ReadingState?.IsRead == true);
                }
                return 0;
            }
        }

        /// <summary>
        /// Sets the rating on the cached single when singleId is given, otherwise on the cached
        /// series. Ids not in the cache are ignored. Persisting happens later in UpdateRatings for
        /// objects whose RatingChanged flag is set.
        /// </summary>
        public void UpdateRating(RatingData rating, int seriesId, int? singleId)
        {
            if (singleId != null)
            {
                Single single;
                if (this.singleCache.TryGetValue((int)singleId, out single))
                {
                    single.Rating = rating;
                }
            }
            else
            {
                Series series;
                if (this.seriesCache.TryGetValue(seriesId, out series))
                {
                    series.Rating = rating;
                }
            }
        }

        /// <summary>
        /// Returns cached singles that have no episodes at all.
        /// </summary>
        public List<Single> NoNumbers()
        {
            return singleCache.Values.Where(s => s.Episodes.Count == 0).ToList();
        }

        /// <summary>
        /// Finds which requested series need refetching and merges the server's details. Duplicate
        /// identities are collapsed first.
        /// </summary>
        private void UpdateSeriesCache(List<Identity> seriesIds, bool checkVersion)
        {
            var updatedIds = new THashSet<Identity>();

            foreach (var id in seriesIds.Distinct())
            {
                Series local;
                if (this.seriesCache.TryGetValue(id.Id, out local))
                {
                    // Series stored with a model version other than 1 are always refetched. For
                    // the rest, a version difference counts only when checkVersion is set. The
                    // request then carries the locally held version.
                    if (local.SeriesModelVersion != 1 || (checkVersion && local.Version != id.Version))
                    {
                        updatedIds.Add(new Identity { Id = local.Id, Version = local.Version });
                    }
                }
                else
                {
                    updatedIds.Add(id);
                }
            }

            Logger.Debug($"requested series ids: {seriesIds.Log()}\tcheckVersion={checkVersion}");

            if (updatedIds.Count == 0)
            {
                Logger.Debug("series consistent");
                return;
            }

            Logger.Debug($"local series ids: {this.seriesCache.Values.GetLocalVesions().Log()}");
            Logger.Debug($"dirty series ids: {updatedIds.Log()}");

            var response = this.remoteRepository.GetSeriesDetails(updatedIds.ToIntSet());
            if (!response.IsSuccess)
            {
                Logger.Debug("response failed");
                // A failed request leaves the cache as it was, with no error reported to the
                // caller.
                return;
            }

            this.UpdateSeriesImpl(response.Data);
        }

        /// <summary>
        /// Merges server series into the cache, updating existing instances in place so references
        /// held elsewhere see the new data.
        /// </summary>
        private List<Series> UpdateSeriesImpl(IEnumerable<Series> updatesSeries)
        {
            var resultSeries = new List<Series>();
            foreach (var remote in updatesSeries)
            {
                Series local;
                if (this.seriesCache.TryGetValue(remote.Id, out local))
                {
                    local.Update(remote);
                }
                else
                {
                    local = remote;
                    this.seriesCache[remote.Id] = local;
                }
                // Every merged series is flagged, so its single list is reloaded on the next
                // UpdateSingleInSeries.
                local.NeedUpdateSingles = true;
                this.localRepository.InsertOrReplace(local);
                resultSeries.Add(local);
            }
            return resultSeries;
        }

        /// <summary>
        /// Single-series variant of the merge that skips unchanged series. This way a consistent
        /// series does not lose its loaded single list.
        /// </summary>
        private void UpdateSeries(Series remote)
        {
            Series local;
            if (!this.seriesCache.TryGetValue(remote.Id, out local))
            {
                Logger.Debug($"series added id={remote.Id} ver={remote.Version}");
                local = remote;
                this.seriesCache[remote.Id] = local;
            }
            else if (local.Version != remote.Version || local.SeriesModelVersion != 1)
            {
                Logger.Debug($"series updated id={remote.Id} ver={remote.Version}");
                local.Update(remote);
            }
            else
            {
                Logger.Debug($"series consistent");
                return;
            }
            local.NeedUpdateSingles = true;
            this.localRepository.InsertOrReplace(local);
        }

        /// <summary>
        /// Reloads the single list of a cached series while NeedUpdateSingles is set. The list and
        /// the flag change only when both the id request and any detail fetch succeed, so a failure
        /// leaves the old list and retries on the next call.
        /// </summary>
        private void UpdateSingleInSeries(int seriesId)
        {
            var series = this.seriesCache[seriesId];
            if (!series.NeedUpdateSingles)
            {
                Logger.Debug("series consistent");
                return;
            }

            var response = this.remoteRepository.GetAllSingles(seriesId);
            if (!response.IsSuccess)
            {
                Logger.Debug("response failed");
                return;
            }

            List<Single> consistentSingles;
            var updatedIds = this.GetSinglesForUpdate(response.Data, out consistentSingles, checkVersions: true);
            Logger.Debug($"dirty singles: {updatedIds.Log()}");

            List<Single> loadedSingles;
            if (this.TryLoadSingles(updatedIds, out loadedSingles))
            {
                consistentSingles.AddRange(loadedSingles);
                this.singleInSeriesCache[seriesId] = consistentSingles;
                series.NeedUpdateSingles = false;
                this.localRepository.InsertOrReplace(series);
            }
        }

        /// <summary>
        /// Splits identities into cached singles, returned through consistent, and ids to fetch.
        /// With checkVersions off, any cached single counts as consistent whatever its version.
        /// </summary>
        private THashSet<Identity> GetSinglesForUpdate(IEnumerable<Identity> identities, out List<Single> consistent, bool checkVersions)
        {
            var updatedIds = new THashSet<Identity>();
            consistent = new List<Single>();
            foreach (var id in identities)
            {
                Single local;
                if (this.singleCache.TryGetValue(id.Id, out local))
                {
                    if (checkVersions && local.Version != id.Version)
                    {
                        // The fetch identity carries the locally held version, not the requested
                        // one.
                        updatedIds.Add(new Identity { Id = local.Id, Version = local.Version });
                    }
                    else
                    {
                        consistent.Add(local);
                    }
                }
                else
                {
                    updatedIds.Add(id);
                }
            }
            return updatedIds;
        }

        /// <summary>
        /// Fetches and merges the singles with the given ids. An empty set returns true with an
        /// empty list and makes no request, and a failed request returns false with an empty list.
        /// </summary>
        private bool TryLoadSingles(THashSet<Identity> identities, out List<Single> singles)
        {
            singles = new List<Single>();

            if (identities.Count == 0)
            {
                return true;
            }

            var response = this.remoteRepository.GetSinglesDetails(identities.ToIntSet());
            if (!response.IsSuccess)
            {
                Logger.Debug("response failed");
                return false;
            }

            singles = this.UpdateSinglesImpl(response.Data);

            return true;
        }

        /// <summary>
        /// Merges server singles into the cache and syncs their child rows in the local repository.
        /// The updaters collect each single's old episodes, authors and related links before the
        /// update and the server's new ones after it, then commit all at once.
        /// </summary>
        private List<Single> UpdateSinglesImpl(IEnumerable<Single> newSingles)
        {
            var resultSingles = new List<Single>();
            var authorsUpdater = new LocalCollectionUpdater<Author>(this.localRepository, a => a.Id);
            // Related links are keyed by Index, while authors and episodes are keyed by Id.
            var relatedUpdater = new LocalCollectionUpdater<SingleInFoliant>(this.localRepository, f => f.Index);
            var episodesUpdater = new LocalCollectionUpdater<SeriesEpisode>(this.localRepository, e => e.Id);

            foreach (var remote in newSingles)
            {
                Single local;
                if (this.singleCache.TryGetValue(remote.Id, out local))
                {
                    episodesUpdater.AddOldItems(local.Episodes);
                    authorsUpdater.AddOldItems(local.Authors);
                    relatedUpdater.AddOldItems(local.RelatedSingles);
                    // Old child items must be collected before Update replaces them on the local
                    // instance.
                    local.Update(remote);
                    Logger.Debug($"single updated id={local.Id} ver={local.Version}");
                }
                else
                {
                    local = remote;
                    this.singleCache[remote.Id] = local;
                    Logger.Debug($"single added id={local.Id} ver={local.Version}");
                }

                Series defSeries;
                if (this.seriesCache.TryGetValue(remote.DefaultSeriesId, out defSeries))
                {
                    // IsBubble is copied from the default series, so series should be merged
                    // before their singles. A missing series only logs an error and leaves the
                    // flag unchanged.
                    local.IsBubble = defSeries.IsBubble;
                }
                else
                {
                    Logger.Error($"default series not loaded for singleId={remote.Id}; defaultSeriesId={remote.DefaultSeriesId}");
                }

                // The default episode is recomputed from the server's episodes, and becomes null
                // if none belongs to the default series.
                local.DefaultEpisode = remote.Episodes.FirstOrDefault(e => e.SeriesId == local.DefaultSeriesId);

                episodesUpdater.AddNewItems(remote.Episodes);
                authorsUpdater.AddNewItems(remote.Authors);
                relatedUpdater.AddNewItems(remote.RelatedSingles);
                resultSingles.Add(local);
            }

            episodesUpdater.Commit();
            relatedUpdater.Commit();
            authorsUpdater.Commit();

            // The singleInSeriesCache lists are not changed here; the callers update them.
            this.localRepository.InsertOrReplaceAll(resultSingles);
            return resultSingles;
        }

        /// <summary>
        /// Appends the single to the series list, creating the list on first use, without checking
        /// whether it is already listed.
        /// </summary>
        private void AddSingleToSeries(Single single, int seriesId)
        {
            List<Single> singles;
            if (!this.singleInSeriesCache.TryGetValue(seriesId, out singles))
            {
                singles = new List<Single>();
                this.singleInSeriesCache.Add(seriesId, singles);
            }
            singles.Add(single);
        }

        /// <summary>
        /// Persists series and singles whose RatingChanged flag is set, then clears the flags.
        /// Flags are cleared only after the write call returns.
        /// </summary>
        private void UpdateRatings()
        {
            lock (this.seriesCache)
            {
                var seriesToUpdate = this.seriesCache.Values.Where(s => s.RatingChanged).ToList();
                if (seriesToUpdate.Count > 0)
                {
                    this.localRepository.InsertOrReplaceAll(seriesToUpdate);

                    foreach (var s in seriesToUpdate)
                    {
                        s.RatingChanged = false;
                    }
                }

                var singlesToUpdate = this.singleCache.Values.Where(s => s.RatingChanged).ToList();
                if (singlesToUpdate.Count > 0)
                {
                    this.localRepository.InsertOrReplaceAll(singlesToUpdate);

                    foreach (var s in singlesToUpdate)
                    {
                        s.RatingChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the list rather than adding to it, so each call reflects only the singles
        /// passed in.
        /// </summary>
        private void FindLostEpisodes(IEnumerable<Single> allSingles)
        {
            this.forgottensSingles = new List<Single>();
            foreach (var s in allSingles)
            {
                // A single with episodes but no default-series episode is also retried, because
                // its DefaultEpisode would otherwise stay null.
                if (s.Episodes.Count == 0 || s.DefaultEpisode == null)
                {
                    this.forgottensSingles.Add(s);
                }
            }
        }

        /// <summary>
        /// Refetches singles recorded by FindLostEpisodes and lists them under each series they now
        /// have episodes in. On a failed request the list is kept so the next Syncronize retries.
        /// </summary>
        private void FixLostEpisodes()
        {
            if (forgottensSingles.Count == 0)
            {
                return;
            }

            var response = this.remoteRepository.GetSinglesDetails(new THashSet<int>(this.forgottensSingles.Select(s => s.Id)));
            if (!response.IsSuccess)
            {
                return;
            }

            foreach (var s in this.UpdateSinglesImpl(response.Data))
            {
                foreach (var e in s.Episodes)
                {
                    this.AddSingleToSeries(s, e.SeriesId);
                }
            }
            this.forgottensSingles.Clear();
        }
    }
}
