/*
 * Dialog view code-behind whose constructor builds its XAML-defined layout.
 */
using EvdaLor.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
	public partial class AchievementNewView : DialogViewBase
	{
		public AchievementNewView()
		{
			// Named XAML elements stay null until this call creates them.
			InitializeComponent ();
		}
	}
}
