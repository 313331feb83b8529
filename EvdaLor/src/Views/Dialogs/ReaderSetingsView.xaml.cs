/*
 * Dialog view code-behind whose content is declared in its XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    public partial class ReaderSetingsView : DialogViewBase
    {
        public ReaderSetingsView()
        {
            // Builds the XAML-declared controls, which must exist before use.
            InitializeComponent();
        }
    }
}
