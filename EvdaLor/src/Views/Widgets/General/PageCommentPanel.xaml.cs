/*
 * A Xamarin.Forms panel that clears its editor's CanHide flag at construction and again each time
 * the editor gains focus.
 */
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    public partial class PageCommentPanel : StackLayout
    {
        public PageCommentPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates TextEditor.
            TextEditor.CanHide = false;
            TextEditor.Focused += EditorOnFocused;
        }

        private void EditorOnFocused(object sender, FocusEventArgs focusEventArgs)
        {
            // Acts only when focus is gained; losing focus leaves CanHide unchanged.
            if (focusEventArgs.IsFocused)
            {
                ((Controls.ExtEditor)sender).CanHide = false;
            }
        }
    }
}
