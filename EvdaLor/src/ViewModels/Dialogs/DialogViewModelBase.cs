using System;
using System.Windows.Input;
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// Базовый класс ViewModel для модальных диалогов
    /// </summary>
    internal abstract class DialogViewModelBase : ViewModelBase, IDialogViewModel
    {
        /// <summary>
        /// Действие закрытия диалога
        /// </summary>
        public Action CloseDialogAction { get; set; }

        /// <summary>
        /// Признак полноэкранного диалога на полную высоту
        /// </summary>
        public bool IsFullScreen { get; set; } = false;

        private ICommand backCommand;
        /// <summary>
        /// Команда "Назад"
        /// </summary>
        public ICommand BackCommand
        {
            // The lambda reads CloseDialogAction when run, not when created, so it may be assigned
            // after binding. It must be non-null by the time Back executes. The command is created
            // once and reused.
            get { return backCommand ?? (backCommand = new SyncCommand(() => CloseDialogAction())); }
        }

        /// <summary>
        /// Команда перезагрузки
        /// </summary>
        public ICommand ReloadCommand { get { return null; } }

        /// <summary>
        /// Индикатор разрешения отклонения
        /// </summary>
        public bool CanDismiss { get; set; } = true;
    }
}
