/*
 * Renders ExtEditor on Android with a coloured stroke border and matching text from
 * TextEditorsHelper. The colour follows focus, validity and the colour properties.
 * OnElementChanged moves the Unfocused handler from the old element to the new one and hooks the
 * native focus and text events. The drawable returned by Setup is kept so the focus handler can
 * recolour it. Losing Forms focus hides the soft keyboard.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.ExtEditor), typeof(EvdaLor.Droid.Renderers.ExtEditorRenderer))]
namespace EvdaLor.Droid.Renderers
{
    using System.ComponentModel;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.Text;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using EvdaLor.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    public class ExtEditorRenderer : EditorRenderer
    {
        private ExtEditor extEditor;
        private ShapeDrawable drawable;

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // Null when the element is not an ExtEditor, which leaves only the base editor
            // behaviour.
            this.extEditor = e.NewElement as ExtEditor;

            if (e.OldElement != null)
            {
                e.OldElement.Unfocused -= this.OnUnfocused;
            }

            if (this.extEditor != null)
            {
                this.extEditor.Unfocused += this.OnUnfocused;
                // Setup styles the control and returns the border drawable, which is kept so focus
                // changes can recolour it without rebuilding it.
                this.drawable = this.Control.Setup(this.extEditor);
                this.Control.FocusChange += this.OnFocusChange;
                this.Control.TextChanged += this.OnTextChanged;
                this.Control.Hint = this.extEditor.Placeholder;
                this.Control.SetHintTextColor(this.extEditor.PlaceholderColor.ToAndroid());
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The names are read from ExtEntry's bindable properties. A change to any of these
            // four rebuilds the border and text style through Setup.
            if (e.PropertyName == ExtEntry.IsValidProperty.PropertyName ||
                e.PropertyName == ExtEntry.NormalColorProperty.PropertyName||
                e.PropertyName == ExtEntry.ActiveColorProperty.PropertyName ||
                e.PropertyName == ExtEntry.ErrorColorProperty.PropertyName)
            {
                                
                this.drawable = this.Control.Setup(this.extEditor);
            }
        }

        private void OnTextChanged(object sender, Android.Text.TextChangedEventArgs textChangedEventArgs)
        {
            // Invalidates the element only while the line count is at most MaxLines, so typing
            // past that limit no longer triggers it.
            if (this.Control.LineCount <= this.extEditor.MaxLines)
            {
                this.extEditor.Invalidate();
            }
        }

        private void OnFocusChange(object sender, Android.Views.View.FocusChangeEventArgs args)
        {
            // Recolours the kept drawable and the text for the new focus state.
            this.Control.OnFocusChange(this.extEditor, args.HasFocus, this.drawable);
        }

        private void OnUnfocused(object sender, FocusEventArgs focusEventArgs)
        {
            var imm = (InputMethodManager)this.Context.GetSystemService(Context.InputMethodService);
            // Hides the soft keyboard for this control's window when the Forms element loses
            // focus.
            imm.HideSoftInputFromWindow(this.Control.WindowToken, HideSoftInputFlags.None);
        }
    }
}
