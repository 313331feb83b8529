/*
 * A StackLayout for news details whose constructor builds its content by calling
 * InitializeComponent, with CS0108 member-hiding warnings silenced.
 */
#pragma warning disable 108

using Xamarin.Forms;
using EvdaLor.Controls;
using FFImageLoading.Forms;
using Autofac;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Const;
using EvdaLor.Localization;

namespace EvdaLor.Views.Widgets.News
{
	public partial class DetailsNewsCell : StackLayout
	{
		private static int counter;

		public DetailsNewsCell ()
		{
			InitializeComponent ();
		}
	}
}
