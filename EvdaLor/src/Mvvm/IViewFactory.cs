/*
 * Resolves an IView from a view-model type, a type argument or an existing view model, or returns
 * the created view model through an out parameter.
 */
using System;

namespace EvdaLor.Mvvm
{
	public interface IViewFactory
	{
		IView Resolve(Type viewModelType);
		IView Resolve<TViewModel>() where TViewModel : IViewModel;
		IView Resolve<TViewModel>(TViewModel viewModel) where TViewModel : IViewModel;
		IView Resolve<TViewModel>(out TViewModel viewModel) where TViewModel : IViewModel;
	}
}
