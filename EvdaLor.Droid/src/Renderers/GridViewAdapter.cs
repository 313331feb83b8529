namespace EvdaLor.Droid.Renderers
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Support.V7.Widget;
    using Android.Views;
    using EvdaLor.Controls.Collections;
    using EvdaLor.Droid.Infrastructure;
    using EvdaLor.Droid.Renderers.NativeCollections;

    /// <summary>
    /// Shows a GridView's items in its RecyclerView. Each item is a FastCell made from the grid's
    /// item template and hosted in a GridViewCellContainer of ItemWidth by ItemHeight; a tap raises
    /// the grid's ItemSelected when selection is enabled.
    /// </summary>
    internal class GridViewAdapter : RecyclerView.Adapter
    {
        private readonly GridView element;
        private readonly RecyclerView recyclerView;
        private IList<object> items;

        public GridViewAdapter(GridView element, RecyclerView recyclerView)
        {
            this.element = element;
            this.recyclerView = recyclerView;
            Items = element.ItemsSource;
        }

        /// <summary>
        /// A copy of the collection is shown; null shows nothing.
        /// </summary>
        public ICollection Items
        {
            set
            {
                items = value?.Cast<object>().ToList() ?? new List<object>();
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The cell gets its binding context when it is bound.
            var cell = new GridViewCellContainer(recyclerView.Context, element.CreateItemView(null))
            {
                LayoutParameters = new RecyclerView.LayoutParams(element.ItemWidth.ToPixels(), element.ItemHeight.ToPixels())
            };
            var holder = new CellHolder(cell);
            cell.Click += (sender, e) =>
            {
                if (element.SelectionEnabled && holder.AdapterPosition >= 0 && holder.AdapterPosition < items.Count)
                {
                    element.InvokeItemSelectedEvent(element, items[holder.AdapterPosition]);
                }
            };
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((GridViewCellContainer)holder.ItemView).Update(items[position]);
        }
    }
}
