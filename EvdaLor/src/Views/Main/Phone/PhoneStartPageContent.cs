/*
 * Specializes the native content view for StartViewModel and adds nothing of its own.
 */
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Phone
{
	class PhoneStartPageContent : NativeContentView<StartViewModel>
	{
	}
}
