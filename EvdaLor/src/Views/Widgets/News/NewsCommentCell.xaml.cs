/*
 * Code-behind for a Xamarin.Forms content view; InitializeComponent builds its layout from the
 * paired XAML.
 */
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.News {
    public partial class NewsCommentCell : ContentView {
        public NewsCommentCell() {
            InitializeComponent();
        }
    }
}
