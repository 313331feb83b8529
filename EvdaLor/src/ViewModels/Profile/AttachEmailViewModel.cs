using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Profile
{
    /// <summary>
    /// Adds an e-mail and password sign-in to the account signed in now (one signed in by VK or
    /// Facebook). Both fields are checked here before the request; the server's refusal (e-mail in
    /// use, a login of this kind already linked) is shown in Error.
    /// </summary>
    class AttachEmailViewModel : SubPageViewModel
    {
        private string error;
        private string email;
        private string password;
        private bool emailValid = true;
        private bool passwordValid = true;

        private readonly IUserService userService;
        private readonly IUIFacadeService uiFacadeService;

        public AttachEmailViewModel(IUserService userService, IUIFacadeService uiFacadeService)
            : base(uiFacadeService)
        {
            this.userService = userService;
            this.uiFacadeService = uiFacadeService;
        }

        public string Error
        {
            get { return error; }
            set { SetProperty(ref error, value); }
        }

        public string Email
        {
            get { return email; }
            set
            {
                SetProperty(ref email, value);
                // Editing a field clears the red state a failed check left on it.
                EmailValid = true;
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                SetProperty(ref password, value);
                PasswordValid = true;
            }
        }

        public bool EmailValid
        {
            get { return emailValid; }
            set { SetProperty(ref emailValid, value); }
        }

        public bool PasswordValid
        {
            get { return passwordValid; }
            set { SetProperty(ref passwordValid, value); }
        }

        ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get { return confirmCommand ?? (confirmCommand = new AsyncCommand(OnExecutedConfirm)); }
        }

        private async Task OnExecutedConfirm()
        {
            // Drops taps that arrive while a request is running, so the login is never sent
            // twice.
            if (IsBusy)
                return;

            string message;
            if (!InputValidator.IsEmail(Email, out message))
            {
                EmailValid = false;
                Error = message;
                return;
            }

            if (!InputValidator.CheckPassword(Password, out message))
            {
                PasswordValid = false;
                Error = message;
                return;
            }

            IsBusy = true;
            Error = "";

            var response = await userService.AttachEmailLoginAsync(Email.Trim(), Password);
            IsBusy = false;
            if (response.IsSuccess)
            {
                // Back to the settings page, which reads the new login when it shows again and
                // then lists the e-mail with its change-password button.
                await uiFacadeService.MainPageNavigator.PopScreenAsync();
            }
            else
            {
                Error = response.Message;
            }
        }
    }
}
