namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel диалога ошибки изменения пароля
    /// </summary>
    internal class PasswordChangedErrorViewModel : DialogViewModelBase
    {
    }
}
