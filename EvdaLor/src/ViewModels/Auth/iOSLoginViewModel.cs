/*
 * Offers three routes before sign-in: restore from a purchase receipt, sign in through the login
 * screen, or register. Each route completes the shared TaskCompletionSource. A caller awaiting
 * GetResultAsync gets true when the user ended up signed in, and false when sign-in failed or they
 * went back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Auth
{
    internal class iOSLoginViewModel : SubPageViewModel, IDialog<bool>
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        private readonly TaskCompletionSource<bool> taskCompletionSource;

        public iOSLoginViewModel(IUIFacadeService uiFacadeService, IUserService userService) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
            taskCompletionSource = new TaskCompletionSource<bool>();

            // All three commands share CanExecute, so none of them can run while IsBusy is true.
            RestorePurchaseCommand = new AsyncCommand(OnExecutedRestore, CanExecute);
            SignInCommand = new AsyncCommand(OnExecutedSingIn, CanExecute);
            RegisterCommand = new AsyncCommand(OnExecutedRegister, CanExecute);
        }

        public Task<bool> GetResultAsync => taskCompletionSource.Task;
        public ICommand RestorePurchaseCommand { get; set; }
        public ICommand SignInCommand { get; set; }
        public ICommand RegisterCommand { get; set; }

        private async Task OnExecutedRestore()
        {
            IsBusy = true;

            var receiptLoginResponse = await userService.LoginByReceipt();
            if (receiptLoginResponse.IsSuccess)
            {
                // A successful call whose Data is false shows the no-purchase alert and then
                // continues into the regular sign-in flow.
                if (receiptLoginResponse.Data)
                {
                    taskCompletionSource.SetResult(true);
                    await uiFacadeService.MainPageNavigator.PopToRootScreenAsync();

                }
                else
                {
                    await uiFacadeService.DialogService.DisplayAlert(Localization.AppResources.Error, Localization.AppResources.iOSLoginNoPurchase, Localization.AppResources.Ok);
                    await OnExecutedSingIn();
                }
            }
            else if (!receiptLoginResponse.HasCustomDialog)
            {
                await uiFacadeService.DialogService.DisplayAlert(Localization.AppResources.Error, receiptLoginResponse.Message, Localization.AppResources.Ok);
            }

            IsBusy = false;
        }

        private Task OnExecutedRegister()
        {
            return uiFacadeService.MainPageNavigator.PushScreenAsync<RegisterViewModel>(vm => vm.OnSuccess = OnSuccess);
        }

        private async Task OnExecutedSingIn()
        {
            IsBusy = true;

            var loginViewModel = await uiFacadeService.MainPageNavigator.PushScreenAsync<LoginViewModel>();
            // The result is true only if the login screen closed reporting success and
            // CheckAuthAsync then confirms the session. The second check is skipped when the first
            // is false.
            if (await loginViewModel.GetResultAsync && await userService.CheckAuthAsync())
            {
                taskCompletionSource.SetResult(true);
            }
            else
            {
                taskCompletionSource.SetResult(false);
            }

            IsBusy = false;
        }

        private bool CanExecute()
        {
            return !IsBusy;
        }

        protected override async Task OnExecutedBack()
        {
            // Going back reports false to the awaiting caller before the base back navigation
            // runs.
            taskCompletionSource.SetResult(false);
            await base.OnExecutedBack();
        }

        private async Task OnSuccess()
        {
            // Reached from the registration screen: the navigation stack is popped first, and only
            // then is the caller told of success.
            await uiFacadeService.MainPageNavigator.PopToRootScreenAsync();
            taskCompletionSource.SetResult(true);
        }
    }
}
