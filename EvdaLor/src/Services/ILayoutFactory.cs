/*
 * Builds IWidget instances for the shop layout: widgets for singles and series, fixed shelves such
 * as featured, free, reading-now and novels, and shelves loaded asynchronously by id or by page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Services
{
    internal interface ILayoutFactory
    {
        bool IsShopLayoutLoaded { get; }

        void SetNeedReload(bool force = false);

        /// <summary>
        /// shelfType defaults to ShelfType.None, and the seriesId is passed alongside the single.
        /// </summary>
        IWidget GetWiget(Single data, int seriesId, ShelfType shelfType = ShelfType.None);

        List<IWidget> GetWidgets(List<Single> data);

        IWidget GetWiget(Series series);

        IWidget GetSeriesWiget(int seriesId);

        IWidget GetFeatured();
        IWidget GetResentlyShelf();
        IWidget GetFreeShelf();
        IWidget GetReadingNowShelf();
        IWidget GetFoliantsShelf(int seriesId);
        IWidget GetNovelsShelf();
        IWidget GetVisionShelf(bool isOnlyPurchased);

        Task<IWidget> GetShelf(int id);

        Task<List<IWidget>> GetShelves(WigetsPage page);

        Task<GameWidget> GetGameWidget();
    }
}
