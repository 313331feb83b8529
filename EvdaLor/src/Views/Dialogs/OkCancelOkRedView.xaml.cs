/*
 * Dialog view deriving from DialogViewBase; its constructor loads the companion XAML layout.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    public partial class OkCancelOkRedView : DialogViewBase
    {
        public OkCancelOkRedView()
        {
            InitializeComponent ();
        }
    }
}
