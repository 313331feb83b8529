/*
 * Resolves view models from the Autofac container. The generic overload then hands the new
 * instance to SetState so callers can initialise it.
 */
using System;
using Autofac;
using static Autofac.ResolutionExtensions;

namespace EvdaLor.Mvvm
{
	internal class ViewModelFactory : IViewModelFactory
	{
		private readonly IComponentContext context;

		public ViewModelFactory (IComponentContext context)
		{
			this.context = context;
		}

		public TViewModel Create<TViewModel> (Action<TViewModel> setState) where TViewModel :class, IViewModel
		{
			var viewModel = context.Resolve<TViewModel> ();
			viewModel.SetState (setState);
			return viewModel;
		}

		public IViewModel Create (Type viewModelType)
		{
			// Null when the resolved object is not an IViewModel.
			var viewModel = context.Resolve (viewModelType) as IViewModel;
			return viewModel;
		}
	}
}
