/*
 * Code-behind for a XAML-defined widget whose constructor only loads its markup.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    public partial class WriteReviewButton
    {
        public WriteReviewButton()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent ();
        }
    }
}
