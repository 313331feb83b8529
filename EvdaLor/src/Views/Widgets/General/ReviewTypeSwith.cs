/*
 * Defines an AbsoluteLayout widget whose child views are built by its partial class's
 * InitializeComponent.
 */
using EvdaLor.Const;
using EvdaLor.Services;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    public partial class ReviewTypeSwith : AbsoluteLayout
    {
        public ReviewTypeSwith()
        {
            // Without this call, the layout stays empty.
            InitializeComponent();
        }
    }
}
