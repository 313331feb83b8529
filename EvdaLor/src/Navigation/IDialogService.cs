/*
 * Shows alerts, action sheets and dialog view models, each asynchronously.
 */
using System.Threading.Tasks;
using EvdaLor.ViewModels.Dialogs;

namespace EvdaLor.Navigation
{
    internal interface IDialogService
    {
        Task DisplayAlert(string title, string message, string cancel, bool isModal = false);
        /// <summary>
        /// The two-button alert's task yields a bool, and only this overload has the okRed option.
        /// </summary>
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel, bool okRed = false);

        /// <summary>
        /// buttons is params, so the options can be listed inline after destruction.
        /// </summary>
        Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);

        /// <summary>
        /// The dialog's view model is the task result, and setStateAction defaults to null.
        /// </summary>
        Task<TViewModel> DisplayDialogAsync<TViewModel>(System.Action<TViewModel> setStateAction = null) where TViewModel : class, IDialogViewModel;
    }
}
