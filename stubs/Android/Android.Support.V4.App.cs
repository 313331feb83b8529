// Stand-in for the Android Support Library v4's Android.Support.V4.App (Xamarin.Android.Support):
// Fragment and DialogFragment, as the VK binding's share dialog derives from them.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class DialogFragment : Fragment
    {
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
