/*
 * Dialog view based on DialogViewBase that builds its XAML layout on construction.
 */
using EvdaLor.Models;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    public partial class DeviceLimitView : DialogViewBase
    {
        public DeviceLimitView()
        {
            // XAML-named elements exist only after this call.
            InitializeComponent();
        }
    }
}
