/*
 * Declares the view model contract: property-change notification, busy and connectivity flags, a
 * typed state hook, show/hide/close lifecycle callbacks, and reload exposed both as a task and as
 * a command.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace EvdaLor.Mvvm
{
    public interface IViewModel : INotifyPropertyChanged
    {
        bool IsBusy { get; set; }
        bool HasInternet { get; }
        bool CachedDataInited { get; }

        bool IsUpdating { get; }

        bool ServerTimeout { get; }


        void SetState<TViewModel>(Action<TViewModel> action) where TViewModel : class, IViewModel;

        /// <summary>
        /// isFirstTime lets an implementation tell the first showing apart from later ones.
        /// </summary>
        void OnWillShow(bool isFirstTime);

        void OnDidShow();

        void OnWillHide();

        void OnDidHide();

        void OnWillClose();

        Task ReloadDataAysnc();

        ICommand ReloadCommand { get; }
    }
}
