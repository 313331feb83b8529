namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel диалога информации об отвязке устройства
    /// </summary>
    internal class DeviceDetachedViewModel : DialogViewModelBase
    {
    }
}
