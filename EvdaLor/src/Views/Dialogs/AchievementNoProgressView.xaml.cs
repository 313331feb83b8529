/*
 * Code-behind for a dialog view whose constructor just loads its XAML-declared layout.
 */
using Autofac;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace EvdaLor.Views.Dialogs
{
    public partial class AchievementNoProgressView : DialogViewBase
    {
        public AchievementNoProgressView()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
