/*
 * Runs the email-and-password sign-in screen, with routes to two social sign-ins, registration and
 * password recovery. Each successful path goes through OnSuccess, which records the success and
 * pops to the root screen. Closing the screen completes GetResultAsync with that recorded flag, so
 * an awaiting caller learns whether sign-in happened. A failed attempt can set the validity flags
 * to false, and any edit to a field sets them back to true.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Auth
{
    internal class LoginViewModel : SubPageViewModel, IDialog<bool>
    {
        private string password;
        private string email;
        private readonly IUserService userService;
        private readonly IUIFacadeService uiFacadeService;
        /// <summary>
        /// Completed once, in OnWillClose, with the value of loginSuccessd. GetResultAsync exposes
        /// its task.
        /// </summary>
        private readonly TaskCompletionSource<bool> taskCompletionSource;
        private readonly SocialNetworkAuthorizer vkAuthorizer;
        private readonly SocialNetworkAuthorizer fbAuthorizer;
        private ICommand loginCommand;
        private ICommand recoveryCommand;
        private ICommand vkLoginCommand;
        private ICommand fbLoginCommand;
        private ICommand registerCommand;
        private bool loginSuccessd;
        private bool passwordValid = true;
        private bool emailValid = true;

        public LoginViewModel(IUserService userService, IUIFacadeService uiFacadeService, IBelmeMexSdk belmeMexSdk, IFacebookSdk facebookSdk)
            : base(uiFacadeService)
        {
            this.userService = userService;
            this.uiFacadeService = uiFacadeService;
            // Both authorizers share userService.LoginAsync and this class's OnSuccess; they
            // differ only in the SDK and AuthType passed in.
            fbAuthorizer = new SocialNetworkAuthorizer(facebookSdk, uiFacadeService, AuthType.Facebook, userService.LoginAsync, OnSuccess);
            vkAuthorizer = new SocialNetworkAuthorizer(belmeMexSdk, uiFacadeService, AuthType.BelmeMex, userService.LoginAsync, OnSuccess);
            taskCompletionSource = new TaskCompletionSource<bool>();
            EmailValid = true;
        }

        public override void OnWillClose()
        {
            // The result is whatever loginSuccessd holds when the screen closes: false unless some
            // path ran OnSuccess first.
            taskCompletionSource.SetResult(loginSuccessd);
        }

        public override void OnWillShow(bool isFirstTime)
        {
        }

        public Task<bool> GetResultAsync => taskCompletionSource.Task;

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                SetProperty(ref password, value);
                PasswordValid = true;
            }
        }

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                SetProperty(ref email, value);
                EmailValid = true;
                // Editing the email also clears the password error, because a rejected login can
                // mark both fields invalid.
                PasswordValid = true;
            }
        }

        public bool PasswordValid
        {
            get { return passwordValid; }
            set { SetProperty(ref passwordValid, value); }
        }

        public bool EmailValid
        {
            get { return emailValid; }
            set { SetProperty(ref emailValid, value); }
        }

        /// <summary>
        /// Each command is created lazily on first access and is disabled while IsBusy is true.
        /// </summary>
        public ICommand LoginCommand => loginCommand ?? (loginCommand = new AsyncCommand(OnExecutedLogin, CanExecuteLogin));

        public ICommand RecoveryCommand => recoveryCommand ?? (recoveryCommand = new AsyncCommand(OnExecutedRecovery, CanExecute));

        public ICommand VkLoginCommand => vkLoginCommand ?? (vkLoginCommand = new AsyncCommand(OnExecutedVkLogin, CanExecute));

        public ICommand FbLoginCommand => fbLoginCommand ?? (fbLoginCommand = new AsyncCommand(OnExecutedFbLogin, CanExecute));

        public ICommand RegisterCommand => registerCommand ?? (registerCommand = new AsyncCommand(OnExecutedRegister, CanExecute));

        private async Task OnExecutedRegister()
        {
            // The registration screen receives this OnSuccess, so registering there also records a
            // successful login and returns to the root.
            await uiFacadeService.MainPageNavigator.PushScreenAsync<RegisterViewModel>(vm => vm.OnSuccess = OnSuccess);
        }

        private async Task OnExecutedVkLogin()
        {
            IsBusy = true;
            // IsBusy stays set for the whole authorizer call, which disables every command until
            // the call returns.
            await vkAuthorizer.AuthAsync();
            IsBusy = false;
        }

        private async Task OnExecutedFbLogin()
        {
            IsBusy = true;
            await fbAuthorizer.AuthAsync();
            IsBusy = false;
        }

        private async Task OnExecutedRecovery()
        {
            await uiFacadeService.MainPageNavigator.PushScreenAsync<RecoveryViewModel>();
        }

        private bool CanExecute()
        {
            return !IsBusy;
        }

        private bool CanExecuteLogin()
        {
            return !IsBusy;
        }

        private async Task OnExecutedLogin()
        {
            string message;
            // Only the email format is checked locally, and the password goes to the server as
            // entered. No busy state is set while the validation alert is showing.
            if (!InputValidator.IsEmail(Email, out message))
            {
                EmailValid = false;
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, message, AppResources.Ok);

                return;
            }

            IsBusy = true;
            var result = await userService.LoginAsync(Email, Password);
            IsBusy = false;
            if (result.IsSuccess)
            {
                await OnSuccess();
            }
            else
            {
                // Fields are marked invalid only when the failed response has ServerEnabled set;
                // otherwise only the message is shown.
                if (result.ServerEnabled)
                {
                    PasswordValid = false;
                    EmailValid = false;
                }

                if (!result.HasCustomDialog)
                {
                    await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok);
                }
            }
        }

        private Task OnSuccess()
        {
            loginSuccessd = true;
            return uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
        }

        protected override Task OnExecutedBack()
        {
            // On Android, back uses the base behaviour; on other platforms it pops straight to the
            // root screen.
            if (Device.OS == TargetPlatform.Android)
            {
                return base.OnExecutedBack();
            }

            return uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
        }
    }
}
