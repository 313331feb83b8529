/*
 * Implements the dialog service on plain Xamarin.Forms page alerts, resolving the page anew on
 * every call. invertButtonColors and isModal are ignored. Custom dialogs are not shown:
 * DisplayDialogAsync shows an error alert and then returns a freshly created view model.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
	internal class MockDialogService : IDialogService
	{
		private readonly Func<Page> pageResolver;
		private readonly IViewModelFactory viewModelFactory;

		public MockDialogService(Func<Page> pageResolver, IViewModelFactory viewModelFactory)
		{
			this.pageResolver = pageResolver;
			this.viewModelFactory = viewModelFactory;
		}

		public Task<bool> DisplayAlert(string title, string message, string accept, string cancel, bool invertButtonColors = false)
		{
			return pageResolver().DisplayAlert(title, message, accept, cancel);
		}

		public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
		{
			return pageResolver().DisplayActionSheet(title, cancel, destruction, buttons);
		}

		public async Task<TViewModel> DisplayDialogAsync<TViewModel>(Action<TViewModel> setStateAction=null)
			where TViewModel : class, IDialogViewModel
		{
			await pageResolver().DisplayAlert(AppResources.Error, "NotImplemented", AppResources.Ok);
			// The view model is created after the alert closes and is never bound to a page.
			return (TViewModel)viewModelFactory.Create(typeof(TViewModel));
		}

		public Task DisplayAlert(string title, string message, string cancel, bool isModal = false)
		{
			return pageResolver().DisplayAlert(title, message, cancel);
		}
	}
}
