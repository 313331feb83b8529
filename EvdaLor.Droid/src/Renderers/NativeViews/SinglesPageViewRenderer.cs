/*
 * Shows the view model's Collection as a three-column grid in an ExtRecyclerView, with every item
 * bound into a ThreeInRowView. UpdateData passes the collection to MyAdapter whenever the view
 * model or any of its properties changes. The adapter resets the list on each new collection and,
 * when the collection raises CollectionChanged, forwards each change with an offset of 0. Dispose
 * and UpdateData share a lock, so no collection is assigned after disposal and the last
 * collection's handler is removed.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using AppConstants = EvdaLor.Const;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.AllSinglesPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SinglesPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    internal class SinglesPageViewRenderer : NativeContentViewRenderer<ExtRecyclerView, SinglesGaleryViewModel>, IViewFactory
    {
        #region Nested classes

        private class SpaceItemDecoration : RecyclerView.ItemDecoration
        {
            private readonly int spacing;

            public SpaceItemDecoration(int spacing)
            {
                this.spacing = spacing;
            }

            /// <summary>
            /// The column is position modulo 3. The outer columns get spacing on their outer edge
            /// and space minus spacing on their inner edge, and the middle column gets space/2 on
            /// each side. With spacing 12 and space 16 the columns get 12/4, 8/8 and 4/12, so every
            /// cell gives up the same 16 pixels of width.
            /// </summary>
            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                var position = parent.GetChildLayoutPosition(view);
                var itemPerColumn = 3;

                var space = (AppConstants.General.Spacing*4/(double) itemPerColumn).ToPixels();

                var isFirstRow = position%itemPerColumn == 0;
                var isLastRow = (position + 1)%itemPerColumn == 0;

                if (isFirstRow)
                {
                    outRect.Left = spacing;
                    outRect.Right = space - spacing;
                }
                else if (isLastRow)
                {
                    outRect.Left = space - spacing;
                    outRect.Right = spacing;
                }
                else
                {
                    outRect.Left = space/2;
                    outRect.Right = space/2;
                }

                // Only the first three positions, the top grid row, get a top gap; every item gets
                // a bottom gap, which also separates the rows.
                if (position < itemPerColumn)
                {
                    outRect.Top = spacing;
                }

                outRect.Bottom = spacing;
            }
        }


        private class MyAdapter : ExtRecyclerView.ExtAdapter
        {
            private readonly IViewFactory viewFactory;

            private IList<IWidget> allSingles;

            public MyAdapter(IViewFactory viewFactory, ExtRecyclerView recycler)
                : base(recycler)
            {
                this.viewFactory = viewFactory;

                HasStableIds = true;
            }

            public override long GetItemId(int position)
            {
                var pageId = GetItemViewType(position);
                // The cast assumes every item is a SingleWidget. The id mixes the view type with
                // the data id, so with view type 0 and Data.Id 7 the id is 700, which keeps ids
                // stable while items move.
                return pageId + 100*((SingleWidget) AllSingles[position]).Data.Id;
            }

            public override int ItemCount => AllSingles?.Count ?? 0;

            public IList<IWidget> AllSingles
            {
                get { return allSingles; }
                set
                {
                    // The same instance returns early, so a property change on the view model does
                    // not reset the grid or subscribe twice.
                    if (Equals(allSingles, value)) return;

                    var notifyCollection = allSingles as INotifyCollectionChanged;

                    if (notifyCollection != null)
                    {
                        // The handler is removed before the swap so the old collection can no
                        // longer send changes that are counted against the new one.
                        notifyCollection.CollectionChanged -= OnCollectionChanged;
                    }

                    allSingles = value;

                    // The full reset comes after the assignment so that ItemCount already reports
                    // the new count; a null collection gives 0.
                    NotifyChanged();

                    notifyCollection = allSingles as INotifyCollectionChanged;

                    if (notifyCollection != null)
                    {
                        notifyCollection.CollectionChanged += OnCollectionChanged;
                    }
                }
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var cellHolder = holder as CellHolder;
                cellHolder?.UpdateData(AllSingles[position]);
            }

            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                var view = viewFactory.CreateView(viewType);
                var cellView = view as ICellView;
                cellView?.PopulateLayout();

                return new CellHolder(view);
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // The grid has no header rows, so collection indexes map directly to adapter
                // positions.
                NotifyChanged(e, 0);
            }
        }

        #endregion

        private readonly object locker = new object();
        private MyAdapter adapter;

        public View CreateView(int viewType)
        {
            // viewType is ignored; all items share one cell type.
            return new ThreeInRowView(Context);
        }

        protected override ExtRecyclerView CreateControl(Context context)
        {
            var recycler = new ExtRecyclerView(context);

            adapter = new MyAdapter(this, recycler);
            var manager = new GridLayoutManager(context, 3);
            recycler.SetPadding(0, 0, 0, 0);
            recycler.SetLayoutManager(manager);
            // With no item animator, changes forwarded from the collection take effect at once
            // without change animations.
            recycler.SetItemAnimator(null);
            recycler.HasFixedSize = true;
            recycler.HorizontalScrollBarEnabled = false;
            recycler.VerticalScrollBarEnabled = true;
            recycler.AddItemDecoration(new SpaceItemDecoration(Themes.Spacing));
            recycler.SetAdapter(adapter);
            recycler.SetItemViewCacheSize(50);
            // Children may draw outside their own bounds, so cell content is not cut off at the
            // edges set by the decoration.
            recycler.SetClipChildren(false);

            return recycler;
        }

        protected override void OnViewModelChanged
            (SinglesGaleryViewModel oldValue, SinglesGaleryViewModel newValue)
        {
            UpdateData(newValue);
        }

        protected override void OnViewModelPropertyChanged
            (SinglesGaleryViewModel viewModel, PropertyChangedEventArgs args)
        {
            UpdateData(viewModel);
        }

        private void UpdateData(SinglesGaleryViewModel viewModel)
        {
            lock (locker)
            {
                // Dispose also takes the lock, so a view model update that arrives after disposal
                // is dropped instead of reaching the released adapter.
                if (disposed)
                    return;
            
                adapter.AllSingles = viewModel.Collection; 
            }
        }

        private bool disposed;

        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                disposed = true;

                // Assigning null runs the setter, which removes the CollectionChanged handler from
                // the last collection.
                if (disposing && adapter != null)
                    adapter.AllSingles = null;
            }

            base.Dispose(disposing);
        }
    }
}
