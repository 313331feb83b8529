// Stand-in for Mono.Android's Android.Webkit: WebView and WebViewClient, as the bindings name them.
using System;
using Android.Runtime;

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
    }

    public class WebViewClient : Java.Lang.Object
    {
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
