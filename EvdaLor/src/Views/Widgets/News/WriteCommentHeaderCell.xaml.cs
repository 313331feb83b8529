/*
 * Code-behind for a Xamarin.Forms view whose constructor loads its XAML layout.
 */
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.News
{
	public partial class WriteCommentHeaderCell : ContentView
	{
		public WriteCommentHeaderCell()
		{
			// Without this call, the XAML-defined children are never created.
			InitializeComponent();
		}
	}
}
