/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its XAML-defined layout.
 */
using EvdaLor.Controls;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Main
{
	public partial class WriteReviewPage
	{
		public WriteReviewPage()
		{
			InitializeComponent();
		}
	}
}
