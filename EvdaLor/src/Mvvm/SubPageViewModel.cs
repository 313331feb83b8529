/*
 * Base for view models of pages shown through the main page navigator, which it takes directly or
 * from the UI facade service. Its back command calls PopScreenAsync on that navigator.
 */
using System.Windows.Input;
using System.Threading.Tasks;
using EvdaLor.Navigation;

namespace EvdaLor.Mvvm
{
	abstract class SubPageViewModel : ViewModelBase, ISubPageViewModel
	{
		private readonly IMainPageNavigator mainPageNavigator;
		private bool isBackVisible;

		protected SubPageViewModel (IUIFacadeService uiFacadeService)
		{
			this.mainPageNavigator = uiFacadeService.MainPageNavigator;
		}

		protected SubPageViewModel (IMainPageNavigator mainPageNavigator)
		{
			this.mainPageNavigator = mainPageNavigator;
		}

		public bool IsBackVisible {
			get { return isBackVisible; }
			set { SetProperty (ref isBackVisible, value, "IsBackVisible"); }
		}

		ICommand backCommand;
		public ICommand BackCommand { 
			get {
				// Created once on first read; subclasses change back behaviour by overriding
				// OnExecutedBack.
				return backCommand ?? (backCommand = new AsyncCommand(
					OnExecutedBack
				));
			}
		}

		protected virtual Task OnExecutedBack ()
		{
			return mainPageNavigator.PopScreenAsync ();
		}
	}
}
