namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel для диалога с кнопками OK и Cancel (Appearance03)
    /// </summary>
    internal class OkCancelOkBlueViewModel : OkCancelViewModel
    {
    }
}
