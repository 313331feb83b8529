/*
 * Renders ExtEntry on Android with the stroke border and text styling from TextEditorsHelper. The
 * styling is recoloured on focus changes and on changes to validity or the colour properties, and
 * the soft keyboard is hidden when Forms focus is lost. Entries with IsSearch get a search action
 * on the keyboard. Pressing it hides the keyboard and calls OnSearchClicked on the element.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.ExtEntry), typeof(EvdaLor.Droid.Renderers.ExtEntryRenderer))]
namespace EvdaLor.Droid.Renderers
{
    using System.ComponentModel;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using EvdaLor.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using EvdaLor.Droid.Infrastructure;

    public class ExtEntryRenderer : global::Xamarin.Forms.Platform.Android.EntryRenderer
    {
        private ExtEntry extEntry;
        private ShapeDrawable drawable;

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            // Null for entries that are not ExtEntry; these get only the base renderer's
            // behaviour.
            this.extEntry = e.NewElement as ExtEntry;

            if (e.OldElement != null)
            {
                e.OldElement.Unfocused -= this.OnUnfocused;
            }

            if (this.extEntry != null)
            {
                e.NewElement.Unfocused += this.OnUnfocused;
                // The returned drawable is kept so OnFocusChange can recolour it in place.
                this.drawable = this.Control.Setup(this.extEntry);
                this.Control.FocusChange += this.OnFocusChange;
                this.Control.SetHintTextColor(this.extEntry.PlaceholderColor.ToAndroid());
                if (this.extEntry.IsSearch)
                {
                    // The keyboard shows a search key, whose action is handled in
                    // ControlOnEditorAction.
                    this.Control.ImeOptions = ImeAction.Search;
                    this.Control.EditorAction += this.ControlOnEditorAction;
                }
            }
        }

        private void ControlOnEditorAction(object sender, TextView.EditorActionEventArgs editorActionEventArgs)
        {
            // Other keyboard actions are left unhandled, so their default behaviour still applies.
            if (editorActionEventArgs.ActionId == ImeAction.Search)
            {
                this.Context.HideKeyboard(this.Control);
                (this.Element as ExtEntry)?.OnSearchClicked();
                // Marking the event handled stops further processing of the search action.
                editorActionEventArgs.Handled = true;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // A change to any of these four properties rebuilds the border and text style through
            // Setup.
            if (e.PropertyName == ExtEntry.IsValidProperty.PropertyName ||
                e.PropertyName == ExtEntry.NormalColorProperty.PropertyName ||
                e.PropertyName == ExtEntry.ActiveColorProperty.PropertyName ||
                e.PropertyName == ExtEntry.ErrorColorProperty.PropertyName)
            {                
                this.drawable = this.Control.Setup(this.extEntry);
            }
        }

        private void OnFocusChange(object sender, Android.Views.View.FocusChangeEventArgs args)
        {
            // Focus takes ActiveColor; on blur, IsValid picks NormalColor or ErrorColor.
            this.Control.OnFocusChange(this.extEntry, args.HasFocus, this.drawable);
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
