/*
 * Code-behind for a SubPageView whose whole layout comes from its XAML markup.
 */
using Xamarin.Forms;

using EvdaLor.Controls;

namespace EvdaLor.Views.Profile
{
    public partial class PickAvatarView : SubPageView
    {
        public PickAvatarView ()
        {
            // Builds the controls declared in the companion XAML file.
            InitializeComponent ();
        }
    }
}
