/*
 * Dialog view whose constructor only loads the layout declared in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
    public partial class PasswordChangedErrorView : DialogViewBase
    {
        public PasswordChangedErrorView()
        {
            InitializeComponent();
        }
    }
}
