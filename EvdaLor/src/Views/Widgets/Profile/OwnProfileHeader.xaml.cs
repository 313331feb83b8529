/*
 * Code-behind for an AbsoluteLayout whose children are declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.Profile
{
    public partial class OwnProfileHeader : AbsoluteLayout
    {
        public OwnProfileHeader()
        {
            // Builds the XAML-declared children; without it the layout stays empty.
            InitializeComponent();
        }
    }
}
