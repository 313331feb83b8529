/*
 * Pushes and pops modal pages through the provider's INavigation and keeps currentViewModel
 * pointing at the top one. Around each transition it calls the hide and show hooks, then reloads
 * the shown view model's data.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
	internal class ModalNavigator : IModalNavigator
	{
		private readonly IViewFactory viewFactory;
		private readonly IModalNaviationProvider modalNaviationProvider;

		public ModalNavigator(IViewFactory viewFactory, IModalNaviationProvider modalNaviationProvider)
		{
			this.viewFactory = viewFactory;
			this.modalNaviationProvider = modalNaviationProvider;
		}

		/// <summary>
		/// Null until the first push, and it reflects only changes made through this class.
		/// </summary>
		private IViewModel currentViewModel;

		public IViewModel CurrentViewModel => currentViewModel;

		public async Task PushModalAsync<TViewModel>(Action<TViewModel> setState = null)
			where TViewModel : class, IViewModel
		{
			TViewModel viewModel;
			var page = (Page)viewFactory.Resolve(out viewModel);

			viewModel.SetState(setState);

			var oldViewModel = currentViewModel;
			currentViewModel = viewModel;

			oldViewModel?.OnWillHide();
			viewModel.OnWillShow(true);

			await modalNaviationProvider.Navigation.PushModalAsync(page, true);

			oldViewModel?.OnDidHide();
			viewModel.OnDidShow();

			await viewModel.ReloadDataAysnc();
		}

		public async Task PopModalAsync()
		{
			var stack = modalNaviationProvider.Navigation.ModalStack;

			// A pop reveals the page beneath, so two pages are needed; with three, index 1 becomes
			// current.
			if (stack.Count < 2)
			{
				throw new InvalidOperationException("Modal stack has less then two pages");
			}

			var oldViewModel = currentViewModel;
			currentViewModel = (IViewModel)stack[stack.Count - 2].BindingContext;

			// On pop the closing view model gets only OnWillClose, not the hide hooks.
			oldViewModel.OnWillClose();

			currentViewModel.OnWillShow(false);

			await modalNaviationProvider.Navigation.PopModalAsync(true);

			currentViewModel.OnDidShow();
			await currentViewModel.ReloadDataAysnc();
		}
	}
}
