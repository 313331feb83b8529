/*
 * Code-behind for a Xamarin.Forms view whose layout is compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.Feed
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageCommentCell : ContentView
    {
        public PageCommentCell()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }
    }
}
