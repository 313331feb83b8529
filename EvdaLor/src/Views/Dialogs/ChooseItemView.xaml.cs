/*
 * Code-behind for a dialog view whose content is declared in XAML.
 */
using EvdaLor.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
	public partial class ChooseItemView : DialogViewBase
	{
		public ChooseItemView()
		{
			// Builds the XAML-declared content; named elements are unset until this runs.
			InitializeComponent();
		}
	}
}
