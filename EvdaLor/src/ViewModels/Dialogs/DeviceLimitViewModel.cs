using System;
using System.Windows.Input;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel диалога о превышении количества устройств
    /// </summary>
    internal class DeviceLimitViewModel : DialogViewModelBase
    {
        private ICommand gotoWebCommand;
        /// <summary>
        /// Команда перехода на web-портал
        /// </summary>
        public ICommand GotoWebCommand
        {
            // Created once on first read; all bindings share this one instance.
            get { return gotoWebCommand ?? (gotoWebCommand = new SyncCommand(OnExecutedGotoWeb)); }
        }

        private void OnExecutedGotoWeb()
        {
            // Only launches the browser; the dialog stays open.
            Device.OpenUri(new Uri("http://webportal.example"));
        }
    }
}
