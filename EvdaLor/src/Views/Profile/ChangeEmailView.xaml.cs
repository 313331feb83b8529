/*
 * Code-behind for a Xamarin.Forms page derived from SubPageView, whose constructor loads the
 * controls declared in its XAML.
 */
using EvdaLor.Controls;
using Xamarin.Forms;

namespace EvdaLor.Views.Profile
{
    public partial class ChangeEmailView : SubPageView
    {
        public ChangeEmailView() {
            InitializeComponent();
        }
    }
}
