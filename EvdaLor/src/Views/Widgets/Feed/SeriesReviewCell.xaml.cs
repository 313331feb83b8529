/*
 * Xamarin.Forms view whose layout comes from paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Widgets.Feed
{
    public partial class SeriesReviewCell : ContentView
    {
        public SeriesReviewCell()
        {
            // Builds the XAML-declared content.
            this.InitializeComponent();
        }
    }
}
