using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel для диалога с кнопками OK и Cancel
    /// </summary>
    internal abstract class OkCancelViewModel : DialogViewModelBase
    {
        private ICommand okCommand;
        private ICommand cancelCommand;

        private string title;
        /// <summary>
        /// Заголовок
        /// </summary>
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        private string message;
        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message
        {
            get { return message; }
            set { SetProperty(ref message, value); }
        }

        private string okText;
        /// <summary>
        /// "Текст" кнопки ОК
        /// </summary>
        public string OkText
        {
            get { return okText; }
            set { SetProperty(ref okText, value); }
        }

        private string cancelText;
        /// <summary>
        /// "Текст" кнопки Cancel
        /// </summary>
        public string CancelText
        {
            get { return cancelText; }
            set { SetProperty(ref cancelText, value); }
        }

        /// <summary>
        /// Результат выбора
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// Команда OK
        /// </summary>
        public ICommand OkCommand
        {
            // Both commands are created lazily on first read and reused afterwards.
            get { return okCommand ?? (okCommand = new SyncCommand(OnExecutedOk)); }
        }

        /// <summary>
        /// Команда Cancel
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new SyncCommand(OnExecutedCancel)); }
        }

        /// <summary>
        /// Result is set before closing so that code reacting to the close reads the final choice.
        /// </summary>
        private void OnExecutedOk()
        {
            Result = true;
            // Null-safe: without a close action only Result changes and the dialog stays open.
            CloseDialogAction?.Invoke();
        }

        /// <summary>
        /// Result defaults to false, so closing through BackCommand also reads as a refusal, the
        /// same as Cancel.
        /// </summary>
        private void OnExecutedCancel()
        {
            Result = false;
            CloseDialogAction?.Invoke();
        }
    }
}
