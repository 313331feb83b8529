/*
 * Shop variant of the series screen. It turns the content groups into a grouped list through an
 * adapter, and lays the page out as header, subscriptions, foliants, groups, the user's review,
 * the sort switch and the review list.
 */
using System.Collections.ObjectModel;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Services.DataAggregators;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.ViewModels.Main
{
    class ShopSeriesViewModel : SeriesViewModel
    {
        readonly SingleTreeToGrouppedCollectionAdapter adapter;
        ObservableCollection<SeriesGroupViewModel> groups;

        public ShopSeriesViewModel(ILayoutFactory layoutFactory, IUIActionsSerivice uiActionsSerivice, PurchaseFacadeService purchaseFasadeService, SeriesDataAggregator dataAggregator) : base(layoutFactory, uiActionsSerivice, dataAggregator, purchaseFasadeService)
        {
            adapter = new SingleTreeToGrouppedCollectionAdapter();
        }

        public override ObservableCollection<SeriesGroupViewModel> Groups
        {
            get { return groups; }
            set
            {
                SetProperty(ref groups, value);
                // Every assignment rebuilds the adapter's source tree with the shop initializer,
                // even when SetProperty reports no change.
                adapter.SetSourceTree(new SeriesGroupList(value, adapter, new SeriesGroupList.ShopGroupInitializer()));
            }
        }

        protected override void ConfigureInflater()
        {
            AllItemsCollection = new ViewModelInflater();

            // Блок описания
            AllItemsCollection.AddItem("header", () => this);
            AllItemsCollection.AddItem("Subscriptions", () => Subscriptions);
            AllItemsCollection.AddItem("Foliants", () => Foliants);
            // The adapter is registered once, and later Groups assignments change its contents
            // rather than this entry.
            AllItemsCollection.AddCollection("adapter", () => adapter);

            // Блок отзывов
            AllItemsCollection.AddItem("ReviewViewModel", () => ReviewViewModel);
            AllItemsCollection.AddItem("SwitchViewModel", () => SwitchViewModel);
            // This lambda needs ReviewProvider, which OnWillShow creates before calling
            // ConfigureInflater.
            AllItemsCollection.AddCollection("Reviews", () => ReviewProvider.Reviews);
            AllItemsCollection.Build();
        }
    }
}
