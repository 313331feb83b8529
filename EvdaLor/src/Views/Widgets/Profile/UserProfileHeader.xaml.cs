/*
 * Partial view class whose constructor builds its layout from the companion XAML file by calling
 * InitializeComponent.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Profile
{
    public partial class UserProfileHeader
    {
        public UserProfileHeader()
        {
            InitializeComponent();
        }
    }
}
