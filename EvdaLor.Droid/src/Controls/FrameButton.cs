/*
 * Makes a frame layout act as a command button. Touch tints its background, and a click plays the
 * app's sound and runs the command, with an optional progress bar shown while it runs. Touch
 * handling only changes colors and returns false, so the platform's click detection still calls
 * OnClick.
 */
using System;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Mvvm;

namespace EvdaLor.Droid.Controls
{
    class FrameButton : FrameLayout, View.IOnClickListener, View.IOnTouchListener
    {
        private ProgressBar progressBar;
        /// <summary>
        /// Rest and press colors; only touch events and SetVisualStyle apply them, not the
        /// constructor.
        /// </summary>
        private Color normalColor = Color.Transparent;
        private Color downColor = Themes.FadeWhiteColor;

        public FrameButton(Context context) : base(context)
        {
            SetPadding(0, 0, 0, 0);
            SetOnClickListener(this);
            SetOnTouchListener(this);
            SoundEffectsEnabled = false;
        }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public void SetVisualStyle(Color mainColor, Color pressedColor)
        {
            SetBackgroundColor(mainColor);
            normalColor = mainColor;
            downColor = pressedColor;
        }

        public void AddProgress(LayoutParams layoutParams)
        {
            // A null argument gives a wrap-content bar centered in the frame; the bar starts
            // hidden.
            layoutParams = layoutParams ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center);
            progressBar = new ProgressBar(Context)
            {
                Visibility = ViewStates.Gone
            };
            AddView(progressBar, layoutParams);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // No tint when there is no command or it cannot execute now.
            if (Command?.CanExecute(CommandParameter) != true)
                return false;

            if (e.Action == MotionEventActions.Down)
            {
                SetBackgroundColor(downColor);
                Invalidate();
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                SetBackgroundColor(normalColor);
                Invalidate();
            }

            return false;
        }

        /// <summary>
        /// async void lets the click handler await an AsyncCommandBase; the progress bar is hidden
        /// only after that await returns.
        /// </summary>
        public async void OnClick(View view)
        {
            var command = Command;
            var param = CommandParameter;
            if (command?.CanExecute(param) ?? false)
            {
                SoundPlayer.PlaySmoothButton();
                if (progressBar != null)
                {
                    progressBar.Visibility = ViewStates.Visible;
                }
                var asyncCommand = command as AsyncCommandBase;
                if (asyncCommand != null)
                {
                    await asyncCommand.Execute(param);
                }
                else
                {
                    // Plain commands run synchronously, so the bar is shown and hidden within this
                    // one call.
                    command.Execute(param);
                }
                if (progressBar != null)
                {
                    progressBar.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
