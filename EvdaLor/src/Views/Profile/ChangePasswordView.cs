/*
 * Subpage view whose content comes entirely from its XAML layout.
 */
using System.Net.Http;

using Xamarin.Forms;

namespace EvdaLor.Views.Profile
{
	public partial class ChangePasswordView : Controls.SubPageView
	{
		public ChangePasswordView()
		{
			// Builds the XAML-defined controls; named elements are null before this runs.
			InitializeComponent();
		}
	}
}
