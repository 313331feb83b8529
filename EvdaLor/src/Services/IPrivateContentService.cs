/*
 * Declares the user's purchased-content library: sync and content flags, purchase checks, cached
 * or fresh lists of recent, reading-now and vision singles and of purchased series, loading single
 * content, saving and loading reading state, and library updates. An EpisodeStateChanged event
 * carries lists of SeriesEpisode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    public interface IPrivateContentService
    {
        bool Syncronized { get; }

        bool HasContent { get; }

        void SetNeedReload(bool force = false);

        Task<bool> IsPurchased(int bundleId);

        Task<IEnumerable<Single>> GetRecentlyPurcasedSinglesAsync(bool cached);

        Task<IEnumerable<Single>> GetReadingNowSinglesAsync(bool cached);

        Task<IEnumerable<Single>> GetVisionSinglesAsync(bool cached);

        Task<List<Series>> GetPurchasedSeriesAsync(bool cached);

        /// <summary>
        /// The bool task reports the outcome of loading that single's content.
        /// </summary>
        Task<bool> LoadSingleContentAsync(int singleId);

        Task SaveStateAsync(int singleId, ReadingState state);

        Task<ReadingState> LoadStateAsync(int singleId);

        Task InvalidateLibrary();

        void Initialize(MyUserData user, UserSettings settings);

        void UpdatePageState(Page page);

        void UpdateHiddenObject(HiddenObject hiddenObject, bool isConsumedNow = false);

        IEnumerable<PurchasedSingle> UpdateLibrary(bool skipSync);

        bool AddNewSingleToLibrary(int singleId);

        void DeleteSingleContent(int singleId);

        void Drop();

        event System.EventHandler<List<SeriesEpisode>> EpisodeStateChanged;
    }
}
