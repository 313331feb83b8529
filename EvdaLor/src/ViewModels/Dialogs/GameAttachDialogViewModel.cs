using System;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Mvvm;
using EvdaLor.Services;

namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel диалога привязки игрового аккаунта
    /// </summary>
    internal class GameAttachDialogViewModel : DialogViewModelBase
    {
        private readonly IGameIntegrationService gameIntegrationService;

        private string code;
        /// <summary>
        /// Код из игры
        /// </summary>
        public string Code
        {
            get { return code; }
            set { SetProperty(ref code, value); }
        }

        private string errorMessage;
        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { SetProperty(ref errorMessage, value); }
        }

        /// <summary>
        /// Информация о подвязанном игровом аккаунте
        /// </summary>
        public GameUserInfo UserInfo { get; private set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="gameIntegrationService">Сервис интеграции с игрой</param>
        public GameAttachDialogViewModel(IGameIntegrationService gameIntegrationService)
        {
            this.gameIntegrationService = gameIntegrationService;

            // Both commands check IsBusy, so they are disabled while a confirm request runs.
            // Confirm also needs a non-blank Code.
            ConfirmCommand = new AsyncCommand(OnExecuteConfirm, CanExecuteConfirm);
            GotoGameCommand = new SyncCommand(OnExecuteGotoGame, CanExecuteGotoGame);

            IsBusy = false;
        }

        /// <summary>
        /// Команда подтверждения ввода пароля
        /// </summary>
        public ICommand ConfirmCommand { get; }

        /// <summary>
        /// Команда перехода в игру
        /// </summary>
        public ICommand GotoGameCommand { get; }

        /// <summary>
        /// Выполнить переход в игру
        /// </summary>
        private void OnExecuteGotoGame()
        {
            gameIntegrationService.GotoGame();
        }

        /// <summary>
        /// Выполнить подтверждение
        /// </summary>
        private async Task OnExecuteConfirm()
        {
            // Set before the await so that CanExecuteConfirm returns false and a second submit is
            // refused while the request is pending.
            IsBusy = true;

            var result = await gameIntegrationService.AttachGameAccountAsync(Code);
            if (result.IsSuccess)
            {
                ErrorMessage = string.Empty;
                // Stored before closing so that whoever handles the close can read the attached
                // account.
                UserInfo = result.Data;

                CloseDialogAction?.Invoke();
            }
            else
            {
                ErrorMessage = result.Message;
            }

            // Cleared after both success and failure results. An exception from the call skips
            // this line.
            IsBusy = false;
        }

        /// <summary>
        /// Проверить возможность выполнения подтверждения
        /// </summary>
        private bool CanExecuteConfirm()
        {
            // Whitespace-only codes are rejected here, but a valid Code is sent untrimmed.
            return !IsBusy && !string.IsNullOrWhiteSpace(Code);
        }

        /// <summary>
        /// Проверить возможность выполнения перехода в игру
        /// </summary>
        private bool CanExecuteGotoGame()
        {
            return !IsBusy;
        }
    }
}
