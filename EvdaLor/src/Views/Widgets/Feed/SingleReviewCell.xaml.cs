/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{	
	public partial class SingleReviewCell : ContentView
    {

		public SingleReviewCell()
		{
			// Builds the XAML-declared elements before anything uses them.
			InitializeComponent();		
           
		}
	}
}
