/*
 * Wraps the main activity to report and lock screen orientation, toggle the full-screen and
 * screenshot-blocking window flags, hide the soft keyboard and send the app to the background. The
 * activity is read once in the constructor and kept, so every call acts on the activity that was
 * current when this manager was created.
 */
using System;
using Android.Views.InputMethods;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Infrastructure
{
    internal class DeviceScreenManager : IDeviceScreenManager
    {
        #region Non-public fields

        private readonly MainActivity activity;

        #endregion

        #region Construction

        public DeviceScreenManager()
        {
            activity = MainActivity.Activity;
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Derived from Orientation after conversion, so it is false for every converted value
        /// other than Portrait.
        /// </summary>
        public bool IsPortrait
        {
            get
            {
                return Orientation == ScreenOrientation.Portrait;
            }
        }

        public ScreenOrientation Orientation
        {
            get
            {
                return activity.Resources.Configuration.Orientation.ToForms();
            }
        }

        public void LockOrientation(ScreenOrientation orientation)
        {
            activity.SetOrientation(orientation.ToDroid());
        }

        /// <summary>
        /// Behaves exactly like LockOrientation; it only forwards the call.
        /// </summary>
        public void ForceLockOrientation(ScreenOrientation orientation)
        {
            LockOrientation(orientation);
        }

        public void UnlockOrientation()
        {
            // Unspecified lets the system choose the orientation again.
            activity.SetOrientation(Android.Content.PM.ScreenOrientation.Unspecified);
        }

        /// <summary>
        /// Clearing the Fullscreen window flag brings the status bar back; HideCarrier adds the
        /// flag to hide it.
        /// </summary>
        public void ShowCarrier()
        {
            activity.Window.ClearFlags(Android.Views.WindowManagerFlags.Fullscreen);
        }

        public void HideCarrier()
        {
            activity.Window.AddFlags(Android.Views.WindowManagerFlags.Fullscreen);
        }

        public void HideKeyboard()
        {
            var currentFocus = activity.CurrentFocusBase;

            // Without a focused view there is no window token to pass, so nothing is hidden.
            if (currentFocus == null)
                return;

            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(currentFocus.WindowToken, HideSoftInputFlags.None);
        }

        public void HideApplication()
        {
            // Passing true moves the task back even when this activity is not the root of its
            // task.
            activity.MoveTaskToBack(true);
        }

        public void SetScreenshotEnabled(bool enabled)
        {
            // The Secure window flag blocks screenshots of the window, so disabling screenshots
            // adds it and enabling clears it.
            if (!enabled)
            {
                activity.Window.AddFlags(Android.Views.WindowManagerFlags.Secure);
            }
            else
            {
                activity.Window.ClearFlags(Android.Views.WindowManagerFlags.Secure);
            }
        }
        #endregion

        #region Public events

        public event EventHandler<ScreenOrientation> OrientationChanged;

        #endregion
    }
}
