/*
 * Cell views that build their layout and then receive data, either as object or typed as T.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
    interface ICellView
    {
        void PopulateLayout();
        void UpdateData(object data);
    }

    interface ICellView<in T> : ICellView
    {
        void UpdateData(T data);
    }
}
