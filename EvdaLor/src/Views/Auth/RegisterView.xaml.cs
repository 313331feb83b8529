/*
 * Partial page class extending SubPageView; its constructor only loads the XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Auth
{
	public partial class RegisterView : EvdaLor.Controls.SubPageView
	{
		public RegisterView()
		{
			InitializeComponent();
		}
	}
}
