/*
 * Lets the user fill in a missing nickname or birthdate. The constructor copies the current user
 * data into bindable properties and need flags. ConfirmCommand validates the trimmed nickname,
 * writes both values back into that same data object and sends it to the user service. Afterwards
 * the need flags on the data object decide the outcome: if either is still set, the properties are
 * refreshed from it and an error is shown; otherwise OnSuccess runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Auth
{
    internal class CreateNameViewModel : SubPageViewModel
    {
        private bool needNickname;
        private bool needBirthdate;
        private string nickname;
        private DateTime? birthdate;
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        /// <summary>
        /// One data object is read at construction and updated in place on confirm. Its
        /// NeedBirthday and NeedNickname flags are read again after the update call.
        /// </summary>
        private MyUserData data;
        private ICommand confirmCommand;

        public CreateNameViewModel(IUIFacadeService uiFacadeService, IUserService userService) : base(uiFacadeService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;

            data = userService.GetMyData();
            Nickname = data.Nickname;
            Birthdate = data.Birthday;
            NeedBirthdate = data.NeedBirthday;
            NeedNickname = data.NeedNickname;
        }

        public Func<Task> OnSuccess { get; set; }

        public bool NeedNickname
        {
            get { return needNickname; }
            set { SetProperty(ref needNickname, value); }
        }

        public bool NeedBirthdate
        {
            get { return needBirthdate; }
            set { SetProperty(ref needBirthdate, value); }
        }

        public string Nickname
        {
            get { return nickname; }
            set { SetProperty(ref nickname, value); }
        }

        public DateTime? Birthdate
        {
            get { return birthdate; }
            set { SetProperty(ref birthdate, value); }
        }

        /// <summary>
        /// The can-execute check and the guard at the top of OnExecutedConfirm both block a second
        /// confirm while one is in progress.
        /// </summary>
        public ICommand ConfirmCommand => confirmCommand ?? (confirmCommand = new AsyncCommand(OnExecutedConfirm, () => !IsBusy));

        private async Task OnExecutedConfirm()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            string message;

            var nickName = Nickname ?? string.Empty;
            // A null nickname is treated as empty. The validator message is not used; a fixed too-short
            // text is shown instead.
            if (!InputValidator.CheckNickname(nickName.Trim(), out message))
            {
                await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, AppResources.ProfileMyNickNameShortError, AppResources.Ok);
                IsBusy = false;
                return;
            }

            data.Nickname = nickName.Trim();
            data.Birthday = Birthdate;
            var updateResult = await userService.UpdateUserDataAsync(data);
            IsBusy = false;
            // The outcome is taken from the flags on data after the update, not from the update
            // result. When the result has errors its text is shown; otherwise a generic all-fields
            // message appears.
            if (data.NeedBirthday || data.NeedNickname)
            {
                Nickname = data.Nickname;
                Birthdate = data.Birthday;
                NeedBirthdate = data.NeedBirthday;
                NeedNickname = data.NeedNickname;
                await
                    uiFacadeService.DialogService.DisplayAlert(AppResources.Error,
                        updateResult.HasErrors ? updateResult.ToString() : AppResources.AuthAllField,
                        AppResources.Ok);
            }
            else
            {
                // OnSuccess is invoked without a null check, so the caller must set it before
                // confirm can run.
                await OnSuccess();
            }
        }
    }
}
