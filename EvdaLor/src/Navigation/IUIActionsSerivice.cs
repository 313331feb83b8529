/*
 * Groups the dialog, main-page and content-item navigators with two async actions, auth and a
 * download dialog, each yielding a bool.
 */
using System.Threading.Tasks;
using EvdaLor.Services;

namespace EvdaLor.Navigation
{
    interface IUIActionsSerivice
    {
        IDialogService DialogService { get; }
        IMainPageNavigator MainPageNavigator { get; }
        IContentItemsNavigator ContentItemsNavigator { get; }

        Task<bool> TryAuthAsync();
        Task<bool> ShowDownloadDialogAsync();
    }
}
