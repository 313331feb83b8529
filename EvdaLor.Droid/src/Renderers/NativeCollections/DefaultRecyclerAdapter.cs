/*
 * Feeds a recycler view from an observable list of arbitrary items. Subclasses choose a view type
 * per item, a factory builds the view for each type, and bound items reach the cell view through a
 * CellHolder. List changes are forwarded to the base adapter's change notification.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Renderers.NativeViews;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
    internal abstract class DefaultRecyclerAdapter : ExtRecyclerView.ExtAdapter 
    {
        private ObservableCollection<object> items = new ObservableCollection<object>();
        private readonly IViewFactory viewFactory;

        protected DefaultRecyclerAdapter(IViewFactory viewFactory, ExtRecyclerView recyclerView) : base(recyclerView)
        {
            this.viewFactory = viewFactory;
        }

        public override int ItemCount => Items.Count;
        
        public ObservableCollection<object> Items
        {
            get => items;
            // Setting the same instance does nothing; null becomes an empty list, and the handler
            // moves from the old list to the new one after a full change notification.
            set
            {
                if(items == value) return;
                items.CollectionChanged -= OnCollectionChanged;
                items = value ?? new ObservableCollection<object>();
                NotifyChanged();
                items.CollectionChanged += OnCollectionChanged;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var cellHolder = (CellHolder) holder;
            cellHolder.UpdateData(Items[position]);
        }

        protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
        {
            // Layout is populated once when the view is created, not on each bind, so recycled
            // views keep their layout and only receive new data.
            var view = viewFactory.CreateView(viewType);
            (view as ICellView)?.PopulateLayout();
            return new CellHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            return GetItemViewType(Items[position]);
        }

        protected abstract int GetItemViewType(object data);

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyChanged(e);
        }
    }
}
