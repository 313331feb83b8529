/*
 * An empty view; its generic base ties it to SingleViewModel and renders the single page's content
 * area.
 */
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.Mvvm;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.General;

namespace EvdaLor.Views.Main
{
    class SinglePageContent : NativeContentView<SingleViewModel>
    {
        public SinglePageContent()
        {
        }
    }
}
