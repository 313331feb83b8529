/*
 * Code-behind for a XAML view; its constructor loads the markup-defined components.
 */
namespace EvdaLor.Views.Profile
{
	public partial class ProfileSettingsAllView
	{
		public ProfileSettingsAllView()
		{
			InitializeComponent();
		}
	}
}
