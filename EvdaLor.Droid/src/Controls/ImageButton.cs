/*
 * Makes a platform image button run an ICommand on click, playing the app's sound. On touch, while
 * the command can execute, it swaps its background between a normal and a pressed color. Touch
 * handling returns false so the click still reaches OnClick.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Mvvm;

namespace EvdaLor.Droid.Controls
{
    sealed class ImageButton : Android.Widget.ImageButton, View.IOnClickListener, View.IOnTouchListener
    {
        /// <summary>
        /// These defaults take effect only after SetVisualStyle or the first touch release; the
        /// constructor sets no background color.
        /// </summary>
        private Color normalColor = Themes.BlueNormalColor;
        private Color downColor = Themes.BluePressedColor;

        public ImageButton(Context context) : base(context)
        {
            SetPadding(0, 0, 0, 0);
            SetOnClickListener(this);
            SetOnTouchListener(this);
            SoundEffectsEnabled = false;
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

        public void SetVisualStyle(Color mainColor, Color pressedColor)
        {
            SetBackgroundColor(mainColor);
            normalColor = mainColor;
            downColor = pressedColor;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (Command?.CanExecute(CommandParameter) != true)
                return false;

            if (e.Action == MotionEventActions.Down)
            {
                SetBackgroundColor(downColor);
                Invalidate();
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                // Cancel is handled like Up so the press color is not left on when a gesture is
                // taken away.
                SetBackgroundColor(normalColor);
                Invalidate();
            }

            return false;
        }
    }
}
