/*
 * Plain AbsoluteLayout sub-page in the main flow. Its background comes from the
 * StartPageBackground resource and it starts as not full-screen. It holds the view model in
 * BindingContext, plus root and previous view links.
 */
using EvdaLor.Const;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  public class SubPageView : AbsoluteLayout, IMainFlowPage
  {
    public SubPageView()
    {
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
