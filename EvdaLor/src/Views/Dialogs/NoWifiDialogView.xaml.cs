/*
 * Code-behind for a dialog view whose content comes entirely from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
    public partial class NoWifiDialogView : DialogViewBase
    {
        public NoWifiDialogView()
        {
            InitializeComponent();
        }
    }
}
