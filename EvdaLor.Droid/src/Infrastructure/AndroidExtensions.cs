using System;
using Android.App;
using Android.Widget;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Debug helpers: a long toast with a message, and an exception told in full.
    /// </summary>
    static class AndroidExtensions
    {
        public static void LongToast(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
        }

        /// <summary>
        /// The exception's type, message and stack trace, with its inner exceptions.
        /// </summary>
        public static string ToDetailsString(this Exception exception)
        {
            return exception.ToString();
        }
    }
}
