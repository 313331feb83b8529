/*
 * Exposes the running Android application object through a static field, filled when the runtime
 * constructs it.
 */
using System;
using Android.App;
using Android.Runtime;

namespace EvdaLor.Droid
{
    [Application]
    class EvdaLorApp : Application
    {
        public static Application Application;

        protected EvdaLorApp(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Application = this;
        }
    }
}
