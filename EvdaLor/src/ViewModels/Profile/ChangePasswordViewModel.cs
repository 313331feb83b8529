/*
 * Lets the user change their password. The confirm command checks the two new password entries
 * with InputValidator.CheckTwoPasswords, then sends the old and new password to the user service.
 * Success closes the screen and then shows a confirmation alert. Failure puts the service message
 * in Error, and IsBusy is cleared in both cases.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Profile
{
    class ChangePasswordViewModel : SubPageViewModel
    {
        private string error;
        private string oldPass;
        private string newPass;
        private string newPass2;

        private readonly IUserService userService;
        private readonly IUIFacadeService uiFacadeService;

        public ChangePasswordViewModel(IUserService userService, IUIFacadeService uiFacadeService)
            :base(uiFacadeService)
        {
            this.userService = userService;
            this.uiFacadeService = uiFacadeService;
        }

        public string Error
        {
            get { return error; }
            set { SetProperty(ref error,value); }
        }

        public string OldPass
        {
            get { return oldPass; }
            set { SetProperty(ref oldPass,value); }
        }

        public string NewPass
        {
            get { return newPass; }
            set { SetProperty(ref newPass,value); }
        }

        public string NewPass2
        {
            get { return newPass2; }
            set { SetProperty(ref newPass2,value); }
        }

        ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get { return confirmCommand ?? (confirmCommand = new AsyncCommand(OnExecutedConfirm)); }
        }

        private async Task OnExecutedConfirm()
        {
            // Repeat taps are ignored while the request is running.
            if (IsBusy)
                return;
            
            string passwordError;
            // Only the new password and its repetition are checked here. OldPass goes to the
            // service unchecked, and a failed check returns before IsBusy is set.
            if (!InputValidator.CheckTwoPasswords(NewPass, NewPass2, out passwordError))
            {
                Error = passwordError;
                return;
            }

            IsBusy = true;
            // Clears any earlier validation or service message before the request.
            Error = "";


            // NewPass2 is not sent; it only serves the local check above.
            var response = await userService.ChangePasswordAsync(OldPass, NewPass);
            if (response.IsSuccess)
            {
                await uiFacadeService.MainPageNavigator.PopScreenAsync();
                await uiFacadeService.DialogService.DisplayAlert(AppResources.EvdaLor,
                    AppResources.ProfileChangePasswordSuccess,
                     AppResources.Ok);
            }
            else
                Error = response.Message;
            IsBusy = false;
        }
    }
}
