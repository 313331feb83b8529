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
			// DialogService's Func<Page>: the page on screen, for Forms' own action sheet.
			builder.Register<Page> (c => Application.Current.MainPage).ExternallyOwned ();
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

		public void StartApp<TViewModel> (Application application, IContainer container) where TViewModel : class, IViewModel
		{
			// The first page enters the modal stack, so modal pages pushed later pop back to it; the modal
			// navigator runs its view model's show and reload. On Android DroidModalNavigationProvider
			// makes it the main page; on iOS it goes on Forms' modal stack, over a blank main page.
			if (Device.RuntimePlatform != Device.Android)
				application.MainPage = new ContentPage ();
			container.Resolve<Navigation.IModalNavigator> ().PushModalAsync<TViewModel> ();
		}
	}
}
