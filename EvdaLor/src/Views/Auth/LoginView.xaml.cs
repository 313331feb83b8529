/*
 * Partial page class deriving from SubPageView, whose constructor only builds its XAML-defined
 * layout.
 */
using EvdaLor.Controls;
using Xamarin.Forms;

namespace EvdaLor.Views.Auth
{
    public partial class LoginView : SubPageView
    {
        public LoginView()
        {
            InitializeComponent();
        }
    }
}
