/*
 * Hosts the phone profile page content as a native content view typed to MyProfileViewModel, with
 * no members of its own.
 */
using Xamarin.Forms;
using EvdaLor.Services;
using EvdaLor.Controls;
using EvdaLor.Models;
using EvdaLor.Views.Main.Phone;
using EvdaLor.Const;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Mvvm;
using EvdaLor.Effects;

namespace EvdaLor.Views.Main.Phone
{
    class PhoneProfilePageContent : NativeContentView<MyProfileViewModel> { }
}
