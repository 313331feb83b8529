/*
 * Code-behind for a reusable view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
	public partial class OwnReviewView : ContentView
	{
		public OwnReviewView ()
		{
			// Loads the XAML layout; named elements exist only after this.
			InitializeComponent ();
		}
	}
}
