/*
 * Dialog view whose constructor loads its XAML-defined layout through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
	public partial class GameAttachDialogView : DialogViewBase
	{
		public GameAttachDialogView()
		{
			InitializeComponent();
		}
	}
}
