/*
 * Code-behind for a SubPageView whose layout is declared in XAML.
 */
using EvdaLor.Controls;
using Xamarin.Forms;

namespace EvdaLor.Views.Profile
{
	public partial class SupportMessageView : SubPageView
	{
		public SupportMessageView()
		{
			// Builds the XAML-declared controls; must run before any of them are used.
			InitializeComponent();
		}
	}
}
