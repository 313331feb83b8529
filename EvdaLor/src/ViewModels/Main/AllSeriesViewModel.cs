/*
 * Holds the widgets for a series list page. SetCollection stores the widgets and passes them to
 * the grouper at once, but the Series property only receives them when the page is shown.
 * AllItemsCollection is built once in the constructor from a "fake" entry that reads IsRefreshing
 * and from the grouper's collection.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Main
{
    class AllSeriesViewModel:SubPageViewModel,IRefreshebleViewModel,IListPageViewModel
    {
        private ObservableCollection<IWidget> tmpCollection;
        private ObservableCollection<IWidget> series;
        private readonly SeriesGroupper groupper=new SeriesGroupper(null);
        public AllSeriesViewModel(IUIFacadeService uiFacadeService):
            base(uiFacadeService)
        {
            // No refresh action is provided: this getter-only property is fixed to null here.
            RefreshCommand = null;
            
            AllItemsCollection = new ViewModelInflater();
            AllItemsCollection.AddItem("fake", () => IsRefreshing);
            AllItemsCollection.AddCollection("groupper",()=>groupper);
            AllItemsCollection.Build();
        }

      
        public override void OnDidShow()
        {
            // Series stays null until the page has been shown, even if SetCollection ran earlier.
            Series = tmpCollection;
        }

        public void SetCollection(ObservableCollection<IWidget> wigets)
        {
            tmpCollection = wigets;
            groupper.SetCollection(wigets);
        }

        #region Props

        public ObservableCollection<IWidget> Series
        {
            get { return series; }
            set { SetProperty(ref series, value); }
        }

          public bool IsRefreshing { get; set; }
        public ICommand RefreshCommand { get; } 
        
        public ViewModelInflater  AllItemsCollection { get; }
        #endregion
    }
}
