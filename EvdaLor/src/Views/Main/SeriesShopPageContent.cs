/*
 * No code of its own; the generic base links it to SeriesViewModel for the shop page's content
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
    class SeriesShopPageContent : NativeContentView<SeriesViewModel>
    {
        public SeriesShopPageContent()
        {
        }
    }
}
