/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{
    public partial class NewsCommentCell : ContentView
    {
        public NewsCommentCell()
        {
            // Loads the XAML markup; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
