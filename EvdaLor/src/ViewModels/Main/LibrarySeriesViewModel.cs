/*
 * Library version of the series screen: it builds its item list from a header, subscriptions,
 * foliants, adapter-driven group rows and review rows. Each new Groups value is published and then
 * wrapped in a SeriesGroupList for the adapter, so the adapter rows follow the latest groups.
 */
using System.Collections.ObjectModel;
using EvdaLor.DataModel;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Services.DataAggregators;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.ViewModels.Main
{
	internal class LibrarySeriesViewModel : SeriesViewModel
	{
		private ObservableCollection<SeriesGroupViewModel> groups;

		private readonly SingleTreeToCollectionAdapter adapter = new SingleTreeToCollectionAdapter();

		public LibrarySeriesViewModel(ILayoutFactory layoutFactory, IUIActionsSerivice uiActionsSerivice,
			Services.Purchses.PurchaseFacadeService purchaseFasadeService, SeriesDataAggregator dataAggregator)
			: base(layoutFactory, uiActionsSerivice, dataAggregator, purchaseFasadeService)
		{
		}

		public override ObservableCollection<SeriesGroupViewModel> Groups
		{
			get
			{
				return groups;
			}

			set
			{
				SetProperty(ref groups, value);
				// Runs after SetProperty on every assignment, even for the same value, and
				// rebuilds the adapter's source tree with the library group initializer.
				adapter.SetSourceTree(new SeriesGroupList(value, adapter, new SeriesGroupList.LibraryGroupInitializer()));
			}
		}

		/// <summary>
		/// Registers the nodes in the order listed, with the adapter and the review provider's
		/// reviews as collections, and calls Build only after every node is added.
		/// </summary>
		protected override void ConfigureInflater()
		{
			AllItemsCollection = new ViewModelInflater();
			AllItemsCollection.AddItem("header", () => this, null);
			AllItemsCollection.AddItem("Subscriptions", () => Subscriptions, null);
			AllItemsCollection.AddItem("Foliants", () => Foliants, null);


			AllItemsCollection.AddCollection("adapter", () => adapter);

			AllItemsCollection.AddItem("ReviewViewModel", () => ReviewViewModel, null);
			AllItemsCollection.AddItem("SwitchViewModel", () => SwitchViewModel, null);
			AllItemsCollection.AddCollection("Reviews", () => ReviewProvider.Reviews);

			AllItemsCollection.Build();
		}

	}
}
