/*
 * Lets the user change their email address. The current address is read from the user service when
 * the view model is created. The confirm command checks the new address locally and then sends it,
 * with the password, to the service. On success the screen is closed and a confirmation alert
 * follows; on failure the service message goes into Error.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Profile
{
    class ChangeEmailViewModel : SubPageViewModel
    {
        private string error;
        private string email;
        private string newEmail;
        private string password;

        private readonly IUserService userService;
        private readonly IUIFacadeService uiFacadeService;

        public ChangeEmailViewModel(IUserService userService, IUIFacadeService uiFacadeService)
        :base(uiFacadeService)
        {
            this.userService = userService;
            this.uiFacadeService = uiFacadeService;
            // Read once here, so later changes to the stored user data do not update Email.
            Email = userService.GetMyData().Email;
        }

        public string Error
        {
            get { return error; }
            set { SetProperty(ref error, value); }
        }

        public string Email
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }

        public string NewEmail
        {
            get { return newEmail; }
            set { SetProperty(ref newEmail, value); }
        }

        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get { return confirmCommand ?? (confirmCommand = new AsyncCommand(OnExecutedConfirm)); }
        }

        private async Task OnExecutedConfirm()
        {
            // Taps made while a request is in flight are ignored.
            if (IsBusy)
                return;

            string emailError;
            // A bad address stops here without setting IsBusy or calling the service. Only the new
            // address is checked; the password is sent as typed.
            if (!InputValidator.IsEmail(NewEmail, out emailError))
            {
                Error = emailError;
                return;
            }

            IsBusy = true;
            // Clears any earlier validation or service message before the request starts.
            Error = "";


            var response = await userService.ChangeEmailAsync(NewEmail, Password);
            // IsBusy is reset after both branches, so a failed change lets the user retry straight
            // away.
            if (response.IsSuccess)
            {
                await uiFacadeService.MainPageNavigator.PopScreenAsync();
                await  uiFacadeService.DialogService.DisplayAlert(AppResources.EvdaLor,
                    AppResources.ProfileChnageEmailSuccess,
                     AppResources.Ok);
            }
            else
                Error = response.Message;
            IsBusy = false;
        }
    }

  
}
