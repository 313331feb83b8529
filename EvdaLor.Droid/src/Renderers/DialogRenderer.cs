/*
 * Hosts a Xamarin.Forms view inside an Android DialogFragment and reports when it closes by
 * completing a TaskCompletionSource. The constructor takes the frame style and cancelability from
 * the view model. Show commits the fragment, and OnCreateView sizes the window and wraps the Forms
 * view in a DialogView. OnResume then tells the view and the view model that the dialog is
 * showing. A close can start in CloseDialog, Dismiss or OnDismiss. The dismissing flag makes
 * OnWillHide run once, whichever path comes first, and externalClosing mutes the close sound for
 * closes from CloseDialog. OnDismiss completes the task last.
 */
namespace EvdaLor.Droid.Renderers
{
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.Media;
    using Android.OS;
    using Android.Views;
    using Android.Views.InputMethods;
    using EvdaLor.Mvvm;
    using EvdaLor.ViewModels.Dialogs;
    using EvdaLor.Views.Dialogs;
    
    internal sealed class DialogRenderer : DialogFragment
    {
        private readonly Xamarin.Forms.View formsView;
        private readonly TaskCompletionSource<bool> dismissTask;
        private readonly Context context;
        private readonly IDialogViewModel viewModel;
        /// <summary>
        /// Set by whichever of Dismiss or OnDismiss runs first, so OnWillHide is raised once per
        /// dialog.
        /// </summary>
        private bool dismissing;
        /// <summary>
        /// Set only by CloseDialog; when true, OnDismiss skips the close sound.
        /// </summary>
        private bool externalClosing;
        private ViewGroup dialogView;
        /// <summary>
        /// Static, so every dialog shares one player and a new close sound can stop and replace one
        /// still playing.
        /// </summary>
        private static MediaPlayer player;

        public DialogRenderer(Xamarin.Forms.View formsView, TaskCompletionSource<bool> dismissTask, Context context, IDialogViewModel viewModel)
        {
            this.formsView = formsView;
            this.dismissTask = dismissTask;
            this.context = context;
            this.viewModel = viewModel;
            // Full-screen dialogs get NoFrame and the others NoTitle; theme 0 keeps the default
            // theme.
            this.SetStyle(viewModel.IsFullScreen ? DialogFragmentStyle.NoFrame : DialogFragmentStyle.NoTitle, 0);
            this.Cancelable = viewModel.CanDismiss;
        }

        public override int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            // Commits even after the activity has saved its state, where a plain Commit would
            // throw.
            return transaction.CommitAllowingStateLoss();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.OnCreate(savedInstanceState);
            var attributes = this.Dialog.Window.Attributes;
            attributes.HorizontalMargin = 0;          
            if (this.viewModel.IsFullScreen)
            {
                // Fill gravity stretches the window over the whole screen for full-screen dialogs.
                attributes.Gravity = GravityFlags.Fill;               
            }

            // The attributes are assigned back so the window applies the changed margin and
            // gravity.
            this.Dialog.Window.Attributes = attributes;             
            this.Dialog.SetCanceledOnTouchOutside(this.viewModel.CanDismiss);
            // dialogView is kept so both close paths can find the focused child and hide the
            // keyboard.
            return this.dialogView = new DialogView(this.context, this.formsView, this.viewModel.IsFullScreen);                   
        }

        public void CloseDialog()
        {
            // Hides the soft keyboard of the focused field before closing, so it does not stay
            // over the screen underneath.
            var currentFocus = this.dialogView.FocusedChild;
            if (currentFocus != null)
            {
                var imm = (InputMethodManager)this.context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(currentFocus.WindowToken, HideSoftInputFlags.None);
            }

            // The keyboard is hidden even when a dismiss is already under way; only the second
            // Dismiss call is skipped.
            if (this.dismissing)
            {
                return;
            }

            this.externalClosing = true;
            this.Dismiss();
        }

        public override void Dismiss()
        {
            if (this.dismissing)
            {
                return;
            }

            this.dismissing = true;            
            this.viewModel.OnWillHide();
            base.Dismiss();
        }

        public override void OnResume()
        {            
            base.OnResume();

            (this.formsView as DialogViewBase)?.OnShow();
            this.viewModel.OnDidShow();
            this.viewModel.ReloadDataAysnc();
        }      

        public override void OnDismiss(IDialogInterface dialog)
        {
            var currentFocus = this.dialogView.FocusedChild;
            if (currentFocus != null)
            {
                var imm = (InputMethodManager)this.context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(currentFocus.WindowToken, HideSoftInputFlags.None);
            }

            // A close by the back key or an outside touch reaches here without passing through
            // Dismiss, so OnWillHide is raised here instead.
            if (!this.dismissing)
            {
                this.dismissing = true;
                this.viewModel.OnWillHide();
            }

            base.OnDismiss(dialog);
            (this.formsView as DialogViewBase)?.OnClose();
            // The sound plays on every close except one started by CloseDialog.
            if (!this.externalClosing)
            {              
                this.PlaySound();
            }

            // TrySetResult does not throw if the task has already completed.
            this.dismissTask.TrySetResult(true);
        }

       private void PlaySound()
        {
            // The player is created on the first close and then reused.
            player = player ?? MediaPlayer.Create(this.context, Resource.Raw.CloseEffect);
            // A player that is still playing is stopped, released and recreated, so the sound
            // starts again from the beginning.
            if (player.IsPlaying)
            {
                player.Stop();
                player.Release();                
                player = MediaPlayer.Create(this.context, Resource.Raw.CloseEffect);
            }
            
            player.Start();
        }
    }
}
