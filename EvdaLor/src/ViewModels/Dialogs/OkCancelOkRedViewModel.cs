namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel для диалога с кнопками OK и Cancel, OK - красная (Appearance03)
    /// </summary>
    internal class OkCancelOkRedViewModel : OkCancelViewModel
    {
    }
}
