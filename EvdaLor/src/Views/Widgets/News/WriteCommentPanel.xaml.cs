/*
 * Builds the comment panel and keeps its editor's CanHide flag false, both at construction and
 * whenever the editor gains focus.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.News
{
    public partial class WriteCommentPanel : StackLayout
    {
        public WriteCommentPanel()
        {
            InitializeComponent();
	        TextEditor.CanHide = false;
	        TextEditor.Focused += EditorOnFocused;
        }

        private void EditorOnFocused(object sender, FocusEventArgs focusEventArgs)
        {
	        // Only gained focus resets the flag; the cast below needs the sender to be an
	        // ExtEditor.
	        if (!focusEventArgs.IsFocused) return;
			((Controls.ExtEditor)sender).CanHide = false;
        }
    }
}
