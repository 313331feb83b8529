/*
 * Builds views for view models from the Autofac container. The view model is resolved or supplied,
 * its runtime type is looked up in ViewModelMap to find a view type, and that view is resolved and
 * given the view model.
 */
using System;
using Autofac;
using static Autofac.ResolutionExtensions;

namespace EvdaLor.Mvvm
{
	internal class AutofacViewFactory : IViewFactory
	{
		private readonly ViewModelMap map;
		private readonly IComponentContext context;

		public AutofacViewFactory (IComponentContext context, ViewModelMap map)
		{
			this.context = context;
			this.map = map;
		}

		public IView Resolve<TViewModel> () where TViewModel : IViewModel
		{
			return Resolve (context.Resolve<TViewModel>());
		}

		public IView Resolve<TViewModel> (TViewModel viewModel) where TViewModel : IViewModel
		{
			// Keyed by the runtime type, not TViewModel; an unmapped type throws
			// KeyNotFoundException.
			var viewModelType = map[viewModel.GetType()];
			var view = (IView)context.Resolve (viewModelType);
			view.ViewModel = viewModel;
			return view;
		}

		public IView Resolve<TViewModel> (out TViewModel viewModel) where TViewModel : IViewModel
		{
			viewModel = context.Resolve<TViewModel> ();
			return Resolve(viewModel);
		}

		public IView Resolve (Type viewModelType)
		{
			var viewModel = context.Resolve (viewModelType) as IViewModel;
			var view = Resolve<IViewModel> (viewModel);
			return view;
		}
	}
}
