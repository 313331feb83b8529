/*
 * Code-behind for an AbsoluteLayout whose contents are defined in its XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    public partial class TabletFeaturedView : AbsoluteLayout
	{
		public TabletFeaturedView()
		{
			// Loads the XAML markup; without this call the layout stays empty.
			InitializeComponent();
		}
    }
}
