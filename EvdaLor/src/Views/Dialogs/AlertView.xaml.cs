/*
 * Dialog view whose constructor builds its markup-defined layout through the generated
 * InitializeComponent.
 */
using XF = Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
	public partial class AlertView : DialogViewBase
	{
		public AlertView ()
		{
			this.InitializeComponent ();
		}
	}
}
