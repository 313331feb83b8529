/*
 * Code-behind for a XAML page built on SubPageView.
 */
using EvdaLor.Controls;
using Xamarin.Forms;

namespace EvdaLor.Views.Auth
{
	public partial class CreateNameView : SubPageView
	{
		public CreateNameView()
		{
			// Builds the controls declared in the matching XAML file.
			InitializeComponent();
		}
	}
}
