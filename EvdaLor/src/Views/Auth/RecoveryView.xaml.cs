/*
 * Code-behind for a Xamarin.Forms sub-page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

using EvdaLor.Controls;

namespace EvdaLor.Views.Auth
{
    public partial class RecoveryView : SubPageView
    {
        public RecoveryView()
        {
            InitializeComponent();
        }
    }


}
