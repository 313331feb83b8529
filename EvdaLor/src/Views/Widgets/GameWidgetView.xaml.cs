/*
 * Code-behind for a Xamarin.Forms view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvdaLor.Const;
using EvdaLor.Controls;

namespace EvdaLor.Views.Widgets
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GameWidgetView : ContentView
	{
		public GameWidgetView()
		{
			// Builds the XAML-declared children; without it the view shows nothing.
			InitializeComponent();
		}
	}
}
