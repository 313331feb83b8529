/*
 * Backs a modal preview screen that holds a list of image strings. On show it unlocks orientation,
 * calls HideCarrier and disables screenshots. Both the back command and the hardware back button
 * pop the modal.
 */
using System.Collections.Generic;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;

namespace EvdaLor.ViewModels.Main
{
    internal class SinglePreviewViewModel : ViewModelBase, IBackButtonHandler
    {
        private readonly IUIFacadeService uiFacadeService;
        private List<string> images;
        private ICommand backCommand;

        public SinglePreviewViewModel(IUIFacadeService uiFacadeService)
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

        public List<string> Images
        {
            get { return images; }
            set { SetProperty(ref images, value); }
        }

        public ICommand BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new AsyncCommand(
                    () => uiFacadeService.ModalNavigator.PopModalAsync()
                ));
            }
        }

        /// <summary>
        /// Starts the modal pop without awaiting it and returns true, so the back press counts as
        /// handled and no default navigation follows.
        /// </summary>
        public bool BackButtonPressed()
        {
            uiFacadeService.ModalNavigator.PopModalAsync();

            return true;
        }
    }
}
