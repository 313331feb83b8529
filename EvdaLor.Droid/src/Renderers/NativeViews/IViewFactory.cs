/*
 * Creates an Android view for an integer view type.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal interface IViewFactory
    {
        View CreateView(int viewType);
    }
}
