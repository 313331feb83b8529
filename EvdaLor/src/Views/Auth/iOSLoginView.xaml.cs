using EvdaLor.ViewModels.Auth;
using Xamarin.Forms;

namespace EvdaLor.Views.Auth
{
    public partial class iOSLoginView : Controls.SubPageView
    {
		/// <summary>
		/// Initializes a new instance of the view
		/// </summary>
		public iOSLoginView()
        {
			// Builds the controls from the XAML; without it the page stays empty.
			InitializeComponent();
        }

	}
}
