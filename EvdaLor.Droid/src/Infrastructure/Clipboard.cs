/*
 * Copies plain text to the system clipboard, choosing the clipboard API by the device's Android
 * API level.
 */
using Android.Content;
using Android.OS;
using EvdaLor.Utils;
using Android.App;

namespace EvdaLor.Droid.Infrastructure
{
    internal class Clipboard : IClipboard
    {
        #region Public interface

        public void Copy(string text)
        {
            // Below API level 11 only the text-only clipboard manager exists, so the text is set
            // directly; newer levels wrap it in a plain-text ClipData labelled "Copied Text".
            if ((int)Build.VERSION.SdkInt < 11)
            {
                var clipboardManager = (Android.Text.ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
                clipboardManager.Text = text;
            }
            else
            {
                var clipboardManager = (Android.Content.ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
                var clipData = ClipData.NewPlainText("Copied Text", text);
                clipboardManager.PrimaryClip = clipData;
            }
        }

        #endregion
    }
}
