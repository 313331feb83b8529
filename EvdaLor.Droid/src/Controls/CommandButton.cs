/*
 * Turns a centered, unpadded text view into a button that runs an ICommand on click when the
 * command allows it, playing the app's own sound instead of the platform click.
 */
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;

namespace EvdaLor.Droid.Controls
{
    class CommandButton : TextView, View.IOnClickListener
    {
        public CommandButton(Context context) : base(context)
        {
            SetPadding(0, 0, 0, 0);
            SetOnClickListener(this);
            SoundEffectsEnabled = false;
            Gravity = GravityFlags.Center;
        }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public void OnClick(View view)
        {
            // Command and parameter are read once, so the same pair is both checked and executed.
            var command = Command;
            var parameter = CommandParameter;
            if (command?.CanExecute(parameter) == true)
            {
                SoundPlayer.PlaySmoothButton();
                command.Execute(parameter);
            }
        }
    }
}
