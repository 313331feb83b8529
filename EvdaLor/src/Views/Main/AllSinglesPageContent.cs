/*
 * Carries no code of its own; the generic base ties it to SinglesGaleryViewModel and supplies
 * everything it shows.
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
    class AllSinglesPageContent : NativeContentView<SinglesGaleryViewModel>
    {
        public AllSinglesPageContent()
        {
        }
    }
}
