/*
 * Code-behind for an AbsoluteLayout whose children are declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.General
{
  public partial class FeaturedView : AbsoluteLayout
  {
    public FeaturedView()
    {
      // Builds those XAML children; without this call the layout stays empty.
      InitializeComponent();
    }
  }
}
