/*
 * View holders that pass each bound item to their cell view: the generic holder needs an
 * ICellView<T> that is also an Android View, and the untyped holder ignores data when its view is
 * not an ICellView.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
    class CellHolder<T> : RecyclerView.ViewHolder 
    {
        private readonly ICellView<T> itemView;

        public CellHolder(ICellView<T> itemView) : base(itemView as View)
        {
            this.itemView = itemView;
        }

        public void UpdateData(T data)
        {
            itemView.UpdateData(data);
        }
    }

    class CellHolder : RecyclerView.ViewHolder
    {
        private readonly ICellView updatableView;

        public CellHolder(View view) : base(view)
        {
            updatableView = view as ICellView;
        }
        
        public void UpdateData(object data)
        {
            updatableView?.UpdateData(data);
        }
    }
}
