/*
 * Runs one sign-in attempt from a pair of strings passed to LoginCommand. The attempt uses either
 * a caller-supplied LoginTask or the user service's BelmeMex login. On success the optional
 * OnSuccess callback runs. On failure the response message is shown, unless the response brings
 * its own dialog, and then OnFail runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Auth
{
    /// <summary>
    /// Screen for BelmeMex sign-in; callers may replace the login call and add success or failure
    /// handlers.
    /// </summary>
    internal class AuthVkViewModel : SubPageViewModel
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        private ICommand loginCommand;

        public AuthVkViewModel(IUIFacadeService uiFacadeService,IUserService userService) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;

            // The screen starts busy. Within this class only OnExecuteLogin clears IsBusy, once
            // the login result has returned.
            IsBusy = true;
        }

        public Func<Tuple<string, string>, Task<Response<MyUserData>>> LoginTask { get; set; }

        public Func<Task> OnFail { get; set; }

        public Func<Task> OnSuccess { get; set; }

        /// <summary>
        /// The command is created on first access and then reused, so every binding sees the same
        /// instance.
        /// </summary>
        public ICommand LoginCommand => loginCommand ?? (loginCommand = new AsyncCommand<Tuple<string, string>>(OnExecuteLogin));

        private async Task OnExecuteLogin(Tuple<string, string> info)
        {
            IsBusy = true;
            // A LoginTask supplied by the caller replaces the default BelmeMex login; info
            // carries the two strings it is given.
            var result = await (LoginTask?.Invoke(info) ?? userService.LoginAsync(info.Item1, info.Item2, AuthType.BelmeMex));
            // IsBusy is cleared before any callback or alert runs, so those run with the screen no
            // longer busy.
            IsBusy = false;

            if (result.IsSuccess)
            {
                if (OnSuccess != null)
                {
                    await OnSuccess();
                }
            }
            else
            {
                if (!result.HasCustomDialog)
                {
                    await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, result.Message, AppResources.Ok);
                }

                OnFail?.Invoke();
            }
        }
    }
}
