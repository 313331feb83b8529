namespace EvdaLor.ViewModels.Dialogs
{
    /// <summary>
    /// ViewModel для диалога с одной кнопкой: заголовок, текст и кнопка, которая закрывает диалог
    /// (BackCommand, как и крестик).
    /// </summary>
    internal class AlertViewModel : DialogViewModelBase
    {
        private string title;
        /// <summary>
        /// Заголовок
        /// </summary>
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        private string message;
        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message
        {
            get { return message; }
            set { SetProperty(ref message, value); }
        }

        private string okText;
        /// <summary>
        /// "Текст" кнопки, закрывающей диалог
        /// </summary>
        public string OkText
        {
            get { return okText; }
            set { SetProperty(ref okText, value); }
        }
    }
}
