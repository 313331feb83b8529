/*
 * Dialog view whose constructor only builds the layout declared in its XAML markup.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    public partial class AchievementInProgressView: DialogViewBase
    {
        public AchievementInProgressView()
        {
            InitializeComponent();
        }
    }
}
