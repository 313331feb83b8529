/*
 * Shows a gallery of widgets grouped three to a row. SetCollection only stores the widgets;
 * OnDidShow publishes them and copies them into the grouper that feeds the inflater, so
 * SetCollection must come first. The inflater is built once in the constructor. The refresh
 * command stays null and IsRefreshing stays false.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;

namespace EvdaLor.ViewModels.Main
{
    internal class SinglesGaleryViewModel : SubPageViewModel, IListPageViewModel, IRefreshebleViewModel
	{
		private UICollection<IWidget> tmpCollection;
		private UICollection<IWidget> collection;
		private readonly CollectionGroupper<IWidget> groupper = new CollectionGroupper<IWidget>(3, SmallCover.ThreeInRowRowSize);

		public SinglesGaleryViewModel(IUIFacadeService uiFacadeService) : base(uiFacadeService)
		{
			RefreshCommand = null;
			IsRefreshing = false;

			AllItemsCollection = new ViewModelInflater();
			AllItemsCollection.AddCollection("groupper", () => groupper);
			AllItemsCollection.AddItem("fake", () => IsRefreshing, null);
			AllItemsCollection.Build();
		}

		public override void OnDidShow()
		{
			Collection = tmpCollection;
			// A new ObservableCollection copies the widgets, so later changes to the stored
			// collection don't reach the grouper; if SetCollection was never called, this
			// constructor throws on the null argument.
			groupper.SetCollection(new ObservableCollection<IWidget>(tmpCollection));
		}

		public void SetCollection(UICollection<IWidget> wigets)
		{
			tmpCollection = wigets;
		}

		public UICollection<IWidget> Collection
		{
			get
			{
				return collection;
			}
			set
			{
				SetProperty(ref collection, value);
			}
		}

		public ViewModelInflater AllItemsCollection { get; }
		public bool IsRefreshing { get; set; }
		public ICommand RefreshCommand { get; }
	}
}
