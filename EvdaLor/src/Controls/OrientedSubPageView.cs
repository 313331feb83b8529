/*
 * Sub-page in the main flow, built on OrientedAbsoluteLayout. Its background comes from the
 * StartPageBackground application resource, and it starts as not full-screen. The view model lives
 * in BindingContext, next to the root and previous view links.
 */
using EvdaLor.Mvvm;
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  public class OrientedSubPageView : OrientedAbsoluteLayout, IMainFlowPage
  {
    public OrientedSubPageView()
    {
      // The ResourceDictionary indexer throws when the key is missing, so the resource must be
      // defined before this page is built.
      BackgroundColor = (Color)Application.Current.Resources["StartPageBackground"];
      IsFullScreen = false;
    }

    public bool HideTabs { get; set; }
    public bool IsFullScreen { get; set; }
    public bool FinalyClosed { get; set; }
        
    public IViewModel ViewModel
    {
      get { return BindingContext as IViewModel; }
      set { BindingContext = value; }
    }

    public IView RootView { get; set; }
    
    public IView PreviousView { get; set; }
  }
}
