/*
 * Holds a comment data provider together with a command so a single list item can bind to both;
 * NewsDetailsViewModel fills in both values when it builds its item list.
 */
namespace EvdaLor.ViewModels.Main
{
    using System.Windows.Input;
    using EvdaLor.Mvvm;
    using EvdaLor.Services;

    internal class CommentSwitchViewModel : ObservableObject
    {
        private CommentDataProvider commentProvider;

        public CommentDataProvider CommentProvider
        {
            get
            {
                return this.commentProvider;
            }

            set
            {
                this.SetProperty(ref this.commentProvider, value);
            }
        }

        public ICommand SwitchCommentsCommand { get; set; }
    }
}
