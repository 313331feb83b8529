/*
 * Code-behind for an AbsoluteLayout whose content comes from its paired XAML markup.
 */
using Xamarin.Forms;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Services;

namespace EvdaLor.Views.Widgets.News
{
    public partial class CommentTypeSwitch : AbsoluteLayout
    {
        public CommentTypeSwitch()
        {
            // Builds the child elements from the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
