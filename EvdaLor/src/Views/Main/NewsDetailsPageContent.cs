/*
 * Ties NativeContentView to NewsDetailsViewModel and adds no behaviour beyond its base class.
 */
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Controls;
using EvdaLor.Utils;
using EvdaLor.Views.Widgets.News;
using Xamarin.Forms;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main
{
    class NewsDetailsPageContent : NativeContentView<NewsDetailsViewModel>
    {
        public NewsDetailsPageContent()
        {
        }
    }
}
