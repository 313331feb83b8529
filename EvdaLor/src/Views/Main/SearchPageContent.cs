/*
 * Declares nothing beyond an empty constructor; the generic base binds it to SearchViewModel and
 * supplies all its behaviour.
 */
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.Mvvm;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Const;
using EvdaLor.Localization;

namespace EvdaLor.Views.Main
{
    class SearchPageContent : NativeContentView<SearchViewModel>
    {
        public SearchPageContent()
        {
        }
    }
}
