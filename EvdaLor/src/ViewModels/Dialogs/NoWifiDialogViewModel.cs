using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.DataModel;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.ViewModels.Profile;

namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// Диалог сообщения об отсутствии Wi-Fi с предложением перейти в настройки.
    /// </summary>
    internal class NoWifiDialogViewModel : DialogViewModelBase
    {
        private readonly IUIFacadeService uiFacadeService;
        private readonly IUserService userService;
        private ICommand gotoSettingsCommand;

        /// <summary>
        /// Создает экземпляр <see cref="NoWifiDialogViewModel"/>.
        /// </summary>
        /// <param name="uiFacadeService">Сервис UI.</param>
        /// <param name="userService">Сервис для работы с пользователями.</param>
        public NoWifiDialogViewModel(IUIFacadeService uiFacadeService, IUserService userService)
        {
            this.uiFacadeService = uiFacadeService;
            this.userService = userService;
        }

        /// <summary>
        /// Команда перехода в настройки.
        /// </summary>
        public ICommand GotoSettingsCommand
        {
            // Created on first read and cached afterwards.
            get { return gotoSettingsCommand ?? (gotoSettingsCommand = new AsyncCommand(OnExecutedgotoSettings)); }
        }

        /// <summary>
        /// The dialog is closed before any await, so it is already gone while user data loads.
        /// CloseDialogAction is invoked directly and must be set.
        /// </summary>
        private async Task OnExecutedgotoSettings()
        {
            // Закрываем диалог
            CloseDialogAction();

            // Идем в настройки
            var userData = await userService.GetUserDataAsync(true);
            // The loaded data is handed to the settings screen through the initializer callback.
            await uiFacadeService.MainPageNavigator.PushScreenAsync<ProfileSettingsViewModel>(vm => vm.SetUserData(userData));
        }
    }
}
