/*
 * Dialog view subclass whose constructor builds its layout from XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
	public partial class AchievementUnlockedView : DialogViewBase
	{
		public AchievementUnlockedView ()
		{ 
			// Named XAML elements stay null until this call runs.
			InitializeComponent ();
		 }
	}
}
