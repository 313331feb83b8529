/*
 * A StackLayout view whose children are defined in its paired XAML markup.
 */
using Xamarin.Forms;
using EvdaLor.Services;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.General
{
	public partial class NoContentView : StackLayout
	{
		
		public NoContentView()
		{
			// Without this call the layout stays empty.
			InitializeComponent ();
		}
	}
}
