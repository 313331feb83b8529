using Autofac;
using Autofac.Builder;
using Autofac.Core;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor
{
	/// <summary>
	/// Collects the registrations of the app and its platform modules, and the map of view models
	/// to their views, then builds the container and shows the first page.
	/// </summary>
	public class Bootstrapper
	{
		private readonly ContainerBuilder builder = new ContainerBuilder ();
		private readonly ViewModelMap map = new ViewModelMap ();

		public Bootstrapper (params IModule[] platformModules)
		{
			foreach (var module in platformModules) {
				builder.RegisterModule (module);
			}
			builder.RegisterInstance (map);
		}

		public void RegiterView<TViewModel, TView> () where TViewModel : class, IViewModel where TView : class, IView
		{
			map [typeof (TViewModel)] = typeof (TView);
			builder.RegisterType<TViewModel> ().AsSelf ();
			builder.RegisterType<TView> ().AsSelf ();
		}

		public IRegistrationBuilder<T, ConcreteReflectionActivatorData, SingleRegistrationStyle> RegisterType<T> ()
		{
			return builder.RegisterType<T> ();
		}

		public IContainer Build ()
		{
			return builder.Build ();
		}

		public void StartApp<TViewModel> (Application application, IContainer container) where TViewModel : IViewModel
		{
			var view = container.Resolve<IViewFactory> ().Resolve<TViewModel> ();
			application.MainPage = (Page)view;
		}
	}
}
