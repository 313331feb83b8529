/*
 * Android list screens bound to a view model's AllItemsCollection: a RecyclerView whose adapter
 * follows an ObservableCollection, optionally wrapped in a SwipeRefreshLayout that runs the view
 * model's refresh command. Subclasses supply a ViewProvider that maps each item to a template id
 * and builds a cell view for that id; the adapter asks it for view types and views. The base
 * renderer calls CreateControl once, then OnViewModelChanged whenever the view model is replaced,
 * and the sealed hooks rebind the collection before handing off to the Override virtuals. Dispose
 * detaches the collection before the provider is released.
 */
using System;
using System.ComponentModel;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Droid.Infrastructure;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using EvdaLor.Droid.Renderers.NativeCollections;
using static EvdaLor.Utils.ViewModelInflater;
using EvdaLor.Utils;
using EvdaLor.Droid.Controls;
using Android.Content;
using EvdaLor.Mvvm;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace EvdaLor.Droid.Renderers.NativeViews.Base
{
    internal abstract class ListPageView<TViewModel> :
        NativeContentViewRenderer<SwipeRefreshLayout, TViewModel>,
        SwipeRefreshLayout.IOnRefreshListener
        where TViewModel : class, IRefreshebleViewModel, IListPageViewModel, IViewModel
    {
        #region non-public fields

        private PageRecyclerView recycler;
        private SwipeRefreshLayout mainLayout;
        /// <summary>
        /// Kept so Dispose can release it; the recycler's adapter holds the same instance.
        /// </summary>
        private ViewProvider provider;

        #endregion

        #region non-public members

        protected abstract ViewProvider CreateViewProvider(Context context);

        #endregion

        #region public interface

        /// <summary>
        /// Called from the swipe gesture as async void: a true result from the refresh command
        /// stops the spinner, a false result hands the layout to FakeRefresh with 1000, and
        /// exceptions are logged here so none leave the callback.
        /// </summary>
        public async void OnRefresh()
        {
            // After disposal mainLayout may already be null, so a late gesture does nothing.
            if (Disposed)
            {
                return;
            }

            try
            {
                if (await ViewModel.RefreshCommand.ExecuteAsync())
                {
                    mainLayout.Refreshing = false;
                }
                else
                {
                    mainLayout.FakeRefresh(1000);
                }
            }
            catch (Exception ex)
            {
                // Dispose may have run while the command was awaited, so the layout is touched
                // only if still live.
                if (!Disposed)
                    mainLayout.Refreshing = false;
                Logger.Debug(ex.ToString(), nameof(OnRefresh));
            }
        }

        #endregion

        #region native members

        protected sealed override SwipeRefreshLayout CreateControl(Context context)
        {
            // The provider must exist before the recycler, whose adapter and decoration are built
            // around it.
            provider = CreateViewProvider(context);
            recycler = new PageRecyclerView(context, provider, CreateItemDecoration());

            mainLayout = new SwipeRefreshLayout(context);
            mainLayout.AddView(recycler, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent));
            // This renderer is the listener, so pull-to-refresh calls OnRefresh above.
            mainLayout.SetOnRefreshListener(this);

            return mainLayout;
        }

        protected virtual RecyclerView.ItemDecoration CreateItemDecoration()
        {
            // Half the theme spacing, truncated to an int: a spacing of 15 gives 7 between items.
            return new VerticalSpacingItemsDecoration((int)(Themes.Spacing / 2));
        }

        /// <summary>
        /// Sealed so the recycler always follows the new view model's collection;
        /// OnViewModelChangedOverride runs only after that rebind.
        /// </summary>
        protected sealed override void OnViewModelChanged(TViewModel oldValue, TViewModel newValue)
        {
            recycler.SetCollection(newValue.AllItemsCollection);
            OnViewModelChangedOverride(oldValue, newValue);
        }

        protected virtual void OnViewModelChangedOverride(TViewModel oldValue, TViewModel newValue)
        {
        }

        protected sealed override void OnViewModelPropertyChanged(TViewModel viewModel, PropertyChangedEventArgs args)
        {
            // Only a replaced AllItemsCollection needs a rebind; changes inside the same
            // collection reach the adapter through CollectionChanged.
            if (args.PropertyName == nameof(IListPageViewModel.AllItemsCollection))
            {
                recycler.SetCollection(viewModel.AllItemsCollection);
            }

            // Every property change, AllItemsCollection included, is still passed on to subclasses
            // by name.
            OnViewModelPropertyChangedOverride(viewModel, args.PropertyName);
        }

        protected virtual void OnViewModelPropertyChangedOverride(TViewModel viewModel, string propertyName)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Runs once: base.Dispose sets Disposed, so later calls skip this block.
            if (disposing && !Disposed)
            {
                // Listener and collection are detached first so no refresh or CollectionChanged
                // callback reaches views that are about to be disposed.
                mainLayout?.SetOnRefreshListener(null);
                recycler?.SetCollection(null);
                mainLayout?.Dispose();
                recycler?.Dispose();
                provider?.Dispose();

                mainLayout = null;
                recycler = null;
                provider = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }

    /// <summary>
    /// Vertical list whose items come from an ObservableCollection and whose cells are built by a
    /// ViewProvider.
    /// </summary>
    internal class PageRecyclerView : ExtRecyclerView
    {
        #region Non-public classes

        private class MyAdapter : ExtAdapter
        {
            private readonly ExtRecyclerView recycler;
            private readonly ViewProvider provider;
            private ObservableCollection<object> source;

            public MyAdapter(ExtRecyclerView recycler, ViewProvider provider)
                : base(recycler)
            {
                this.recycler = recycler;
                this.provider = provider;
            }

            public override int ItemCount
            {
                get
                {
                    // No source gives an empty list rather than an error.
                    return Source?.Count ?? 0;
                }
            }

            public ObservableCollection<object> Source
            {
                private get
                {
                    return source;
                }

                set
                {
                    // Setting the same collection again is a no-op, so repeated SetCollection
                    // calls neither resubscribe nor redraw.
                    if (source == value)
                    {
                        return;
                    }

                    if (source != null)
                    {
                        // Unsubscribing the old collection keeps its later changes from reaching
                        // this adapter.
                        source.CollectionChanged -= OnCollectionChanged;
                    }

                    source = value;

                    // A full refresh after the swap and before subscribing redraws from the new
                    // source, or empties the list when it is null.
                    NotifyChanged();

                    if (source != null)
                    {
                        source.CollectionChanged += OnCollectionChanged;
                    }
                }
            }

            public override int GetItemViewType(int position)
            {
                // The view type is the provider's template id for the item, so items sharing a
                // template share holders.
                return provider.GetItemViewType(GetItem(position));
            }

            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                // Throws InvalidOperationException if RegisterView was never called for this id;
                // PopulateLayout then runs once per new holder, not on every bind.
                var view = provider.GetViewById(viewType, recycler.Context);
                (view as ICellView)?.PopulateLayout();

                return new Holder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var o = holder as Holder;
                // Binding reuses the holder's view and only pushes the item at this position into
                // it.
                o?.UpdateData(GetItem(position));
            }

            private object GetItem(int position)
            {
                object res = null;
                var s = Source;

                if (s != null)
                {
                    // The indexer throws for a position outside the collection; positions stay
                    // within ItemCount.
                    res = s[position];
                }

                return res;
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
            {
                // Incremental changes are forwarded with their args to the base adapter's
                // NotifyChanged overload.
                NotifyChanged(args);
            }

            private class Holder : RecyclerView.ViewHolder
            {
                public Holder(View itemView)
                    : base(itemView)
                {
                }

                public void UpdateData(object data)
                {
                    // Cells that are not ICellView are shown but never receive data.
                    var view = ItemView as ICellView;
                    if (view == null)
                        return;

                    view.UpdateData(data);
                }
            }
        }

        #endregion

        #region Non-public fields

        private readonly MyAdapter adapter;

        #endregion

        #region Construction

        public PageRecyclerView(Context context, ViewProvider provider, RecyclerView.ItemDecoration itemsDecoration)
            : base(context)
        {
            adapter = new MyAdapter(this, provider);
            SetAdapter(adapter);
            // Vertical and not reversed, so position 0 is at the top.
            SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));

            (itemsDecoration as IViewProviderDependent)?.SetViewProvider(provider);
            // A decoration implementing IViewProviderDependent gets the same provider before it is
            // added, so it can look up templates.
            AddItemDecoration(itemsDecoration);
        }

        #endregion

        #region Public interface

        public void SetCollection(ObservableCollection<object> collection)
        {
            adapter.Source = collection;
        }

        #endregion
    }

    /// <summary>
    /// Same list rendering as ListPageView without pull-to-refresh: the recycler itself is the
    /// native control and the view model need not be refreshable.
    /// </summary>
    internal abstract class ListPageViewNoRefresh<TViewModel> : NativeContentViewRenderer<PageRecyclerView, TViewModel>
        where TViewModel : class, IListPageViewModel, IViewModel
    {
        #region non-public fields

        private PageRecyclerView recycler;
        private ViewProvider provider;

        #endregion

        #region non-public members

        protected abstract ViewProvider CreateViewProvider(Context context);

        #endregion

        #region native members

        protected sealed override PageRecyclerView CreateControl(Context context)
        {
            provider = CreateViewProvider(context);
            recycler = new PageRecyclerView(context, provider, CreateItemDecoration());
            return recycler;
        }

        protected virtual RecyclerView.ItemDecoration CreateItemDecoration()
        {
            // Half of Themes.Spacing between items, as in ListPageView.
            return new VerticalSpacingItemsDecoration(Themes.Spacing / 2);
        }

        protected sealed override void OnViewModelChanged(TViewModel oldValue, TViewModel newValue)
        {
            recycler.SetCollection(newValue.AllItemsCollection);
            OnViewModelChangedOverride(oldValue, newValue);
        }

        protected virtual void OnViewModelChangedOverride(TViewModel oldValue, TViewModel newValue)
        {
        }

        protected sealed override void OnViewModelPropertyChanged(TViewModel viewModel, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IListPageViewModel.AllItemsCollection))
            {
                recycler.SetCollection(viewModel.AllItemsCollection);
            }

            OnViewModelPropertyChangedOverride(viewModel, args.PropertyName);
        }

        protected virtual void OnViewModelPropertyChangedOverride(TViewModel viewModel, string propertyName)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed)
            {
                // Detaching the collection unsubscribes the adapter from CollectionChanged before
                // the provider's factories are cleared.
                recycler?.SetCollection(null);
                provider?.Dispose();

                recycler = null;
                provider = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
