/*
 * A Xamarin.Forms content view whose only behaviour is building its visual tree in the
 * constructor.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace EvdaLor.Views.Widgets.Profile
{
	public partial class SkinsShelfTabletView : global::Xamarin.Forms.ContentView
	{

		public SkinsShelfTabletView()
		{
			InitializeComponent();

		}
	}
}
