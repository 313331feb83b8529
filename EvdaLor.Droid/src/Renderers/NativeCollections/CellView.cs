/*
 * Base for cell views that are Android view groups and take data typed or untyped; the untyped
 * entry casts to T, so data of another type fails the cast.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
    abstract class CellView<T> : ViewGroup, ICellView<T>, ICellView
    {
        public void UpdateData(object data)
        {
            UpdateData((T) data);
        }

        public abstract void UpdateData(T data);

        public abstract void PopulateLayout();

        protected CellView(Context context) : base(context)
        {
        }
    }
}
