/*
 * Code-behind for a dialog view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
	public partial class SearchSettingsView : DialogViewBase
	{
		public SearchSettingsView ()
		{
			// Builds the XAML-declared controls; they do not exist before this call.
			InitializeComponent ();
		}
	}
}
