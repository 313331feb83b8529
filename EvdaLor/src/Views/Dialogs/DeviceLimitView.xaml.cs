using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdaLor.Views.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceLimitView
    {
    }
}
