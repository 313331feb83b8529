/*
 * Backs a modal page that shows a list of image strings. When shown, it unlocks orientation, hides
 * the carrier and turns screenshots off. The back command and the back button both pop the modal.
 */
using System.Collections.Generic;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;


namespace EvdaLor.ViewModels.Main
{
	class NewsPreviewViewModel : ViewModelBase, IBackButtonHandler
	{
		readonly IUIFacadeService uiFacadeService;

		public NewsPreviewViewModel(IUIFacadeService uiFacadeService)
		{
			this.uiFacadeService = uiFacadeService;
		}

		public override void OnDidShow()
		{
			base.OnDidShow();

			uiFacadeService.ScreenManager.UnlockOrientation();
			uiFacadeService.ScreenManager.HideCarrier();
			uiFacadeService.ScreenManager.SetScreenshotEnabled(false);
		}

		List<string> images;
		public List<string> Images
		{
			get { return images; }
			set { SetProperty(ref images, value); }
		}


		ICommand backCommand;
		public ICommand BackCommand
		{
			get
			{
				return backCommand ??
				       (backCommand = new AsyncCommand(() => uiFacadeService.ModalNavigator.PopModalAsync()));
			}
		}

		public bool BackButtonPressed()
		{
			// The pop is not awaited, so true comes back before the modal is gone.
			uiFacadeService.ModalNavigator.PopModalAsync();
			return true;
		}
	}
}
