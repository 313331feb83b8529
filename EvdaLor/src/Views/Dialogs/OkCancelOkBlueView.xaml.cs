/*
 * Dialog view code-behind whose constructor loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
	public partial class OkCancelOkBlueView : DialogViewBase
	{
		public OkCancelOkBlueView()
		{
			// Creates the XAML-declared elements.
			InitializeComponent();
		}
	}
}
