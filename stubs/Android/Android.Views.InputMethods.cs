// Stand-in for Mono.Android's Android.Views.InputMethods: InputMethodManager and ImeAction. There is no soft
// keyboard here to hide.
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public enum ImeAction
    {
        Search = 3,
    }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }
}
