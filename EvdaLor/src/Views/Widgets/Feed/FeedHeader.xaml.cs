/*
 * Code-behind for a XAML-defined StackLayout whose constructor just loads the markup.
 */
using EvdaLor.Const;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.Feed
{
	public partial class FeedHeader : StackLayout
	{
		public FeedHeader()
		{
			InitializeComponent();
		}
	}
}
