/*
 * Holds no members; the generic base ties it to SinglePreviewViewModel and provides the content
 * SinglePreviewPage shows on Android.
 */
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.Mvvm;
using FFImageLoading.Forms;
using EvdaLor.Views.Widgets.General;
using EvdaLor.Views.Widgets.Singles;

namespace EvdaLor.Views.Main
{
    class SinglePreviewPageContent : NativeContentView<SinglePreviewViewModel>
    {
        public SinglePreviewPageContent()
        {
        }
    }
}
