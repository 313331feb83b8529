/*
 * Xamarin.Forms content view whose code only loads the layout declared in its paired XAML.
 */
using Xamarin.Forms;

using Autofac;

using EvdaLor.Const;
using EvdaLor.Models;
using EvdaLor.Views.Widgets.General;

 
namespace EvdaLor.Views.Widgets.Profile
{
	public partial class SkinsShelfView : ContentView
	{
		public SkinsShelfView()
		{
			InitializeComponent();
		}
	}
}
