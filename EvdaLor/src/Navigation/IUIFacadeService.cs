/*
 * Bundles the UI-facing services as read-only properties: dialogs, main-page and modal navigation,
 * the screen manager and content-item navigation, plus the current section type.
 */
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.Navigation
{
    internal interface IUIFacadeService
    {
        IDialogService DialogService { get; }
        IMainPageNavigator MainPageNavigator { get; }
        IModalNavigator ModalNavigator { get; }
        IDeviceScreenManager ScreenManager { get; }
        SectionType CurrentSectionType { get; }
        IContentItemsNavigator ContentItemsNavigator { get; }
    }
}
