/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Feed
{
    public partial class RootNewsCell : ContentView
    {
        public RootNewsCell()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
