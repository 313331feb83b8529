/*
 * Declares the catalogue of singles and series: a Syncronized flag with reload and Syncronize
 * triggers, async and blocking lookups by id or Identity, shelf-style lists capped by a count that
 * defaults to 36, and rating updates. Many methods take a cached or onlyCached flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface IContentService
    {
        bool Syncronized { get; }

        void SetNeedReload(bool force = false);

        /// <summary>
        /// allSeriesIds defaults to null, so a caller may sync without supplying identities.
        /// </summary>
        void Syncronize(IEnumerable<Identity> allSeriesIds = null);

        Task<IEnumerable<Single>> GetNovelsAsync(bool cached, int count = 36);

        Task<IEnumerable<Single>> GetFreeAsync(bool cached, int count = 36);
        Task<List<Single>> GetAllSingles(bool cached = true);

        List<Single> GetFree(bool cached, int count = 36);

        Task<IEnumerable<Single>> GetBubbleVisionSingles(bool cached, int count = 36);

        /// <summary>
        /// Only this series lookup wraps its list in a Response, so callers can inspect the outcome
        /// instead of getting a bare list.
        /// </summary>
        Task<Response<List<Single>>> GetSinglesAsync(int seriesId);

        Task<IEnumerable<Single>> GetFoliantsAsync(int seriesId);

        Task<List<Series>> GetAllSeriesAsync();

        Task<List<Single>> GetRelatedSinglesAsync(int singleId);

        List<Single> GetSingles(IEnumerable<int> singlesId, bool onlyCached = false);
        List<Series> GetSeries(IEnumerable<int> seriesIds);

        /// <summary>
        /// The Identity-based overloads add checkVersions, which defaults to true, alongside
        /// onlyCached.
        /// </summary>
        List<Single> GetSingles(IEnumerable<Identity> identities, bool checkVersions = true,
            bool onlyCached = false);

        List<Series> GetSeries(IEnumerable<Identity> identities, bool checkVersions = true,
            bool onlyCached = false);

        List<Series> GetCachedSeries(List<Series> series);

        List<Single> GetCachedSingles(List<Single> singles);

        Single GetSingle(int id);

        Series GetSeries(int id, bool onlyCached = false);

        int GetReadenSinglesCount(int seriesId);

        /// <summary>
        /// singleId is nullable, allowing calls that name only a series.
        /// </summary>
        void UpdateRating(RatingData rating, int seriesId, int? singleId);
    }
}
