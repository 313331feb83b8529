/*
 * Shows the all-series page as a two-column Android RecyclerView grid bound to an
 * AllSeriesViewModel's Series list. The nested adapter gives each position a left, right or
 * full-width view type from its index. The span lookup turns those types into one or two grid
 * columns, and the item decoration uses the same types to split the spacing between columns. The
 * renderer is the adapter's view factory. View model changes reach the adapter through UpdateData,
 * which shares a lock and a disposed flag with Dispose so that no list is attached after disposal.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using GridLayoutManager = Android.Support.V7.Widget.GridLayoutManager;
using View = Android.Views.View;
using Series = EvdaLor.DataModel.Series;
using Rect = Android.Graphics.Rect;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.AllSeriesPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.AllSeriesPageViewRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    class AllSeriesPageViewRenderer : NativeContentViewRenderer<ExtRecyclerView, AllSeriesViewModel>, IViewFactory
    {
        /// <summary>
        /// Set in CreateControl; UpdateData dereferences it without a null check.
        /// </summary>
        private AllSeriesAdapter adapter;
        /// <summary>
        /// Raised once in Dispose under locker; UpdateData reads it under the same lock, so a late
        /// view model update cannot attach a list after disposal.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Builds cells for the adapter by view type. Type 5 gives an expanded series cell and type
        /// 6 a bold header showing the MySeries text. Any other type, including the adapter's 1, 2
        /// and 3, gives a plain LibrarySeriesCell.
        /// </summary>
        public View CreateView(int viewType)
        {
            switch (viewType)
            {
                case 5:
                    return new LibraryExpandedSeriesCell(Context);

                case 6:
                    var header = new TextView(Context)
                    {
                        Text = AppResources.MySeries,
                        Typeface = Themes.Bold,
                        Gravity = GravityFlags.CenterVertical | GravityFlags.Left
                    };
                    header.SetTextSize(ComplexUnitType.Dip, Const.Fonts.ExtraLargeFontSize);
                    header.SetTextColor(Themes.GreyFontColor);
                    header.SetMinimumHeight(Const.Shelf.HeaderHeight.ToPixels());
                    return header;

                default:
                    return new LibrarySeriesCell(Context);
            }
        }

        /// <summary>
        /// Builds the grid: two spans, the adapter, a span lookup that reads view types from that
        /// adapter, horizontal padding equal to the spacing, and a decoration that adds the
        /// remaining gaps. The adapter must exist before the span lookup is created because the
        /// lookup holds it.
        /// </summary>
        protected override ExtRecyclerView CreateControl(Context context)
        {
            var spacing = Const.General.Spacing.ToPixels();
            var recycler = new ExtRecyclerView(context);

            var layoutManager = new GridLayoutManager(context, 2);

            adapter = new AllSeriesAdapter(this, recycler);

            layoutManager.SetSpanSizeLookup(new SpanSizeLookup(adapter));

            recycler.SetPadding(spacing, 0, spacing, 0);
            recycler.SetLayoutManager(layoutManager);
            // With a null item animator, list changes show up without RecyclerView's default
            // change animations.
            recycler.SetItemAnimator(null);

            recycler.HasFixedSize = true;
            recycler.HorizontalScrollBarEnabled = false;
            recycler.VerticalScrollBarEnabled = true;

            recycler.AddItemDecoration(new SpaceItemDecoration(spacing));
            recycler.SetAdapter(adapter);

            return recycler;
        }

        protected override void OnViewModelChanged(AllSeriesViewModel oldValue, AllSeriesViewModel newValue)
        {
            UpdateData(newValue);
        }

        /// <summary>
        /// Any property change, not just Series, reassigns the list; the AllSeries setter returns
        /// early when the list compares equal to the current one.
        /// </summary>
        protected override void OnViewModelPropertyChanged(AllSeriesViewModel viewModel, PropertyChangedEventArgs args)
        {
            UpdateData(viewModel);
        }

        /// <summary>
        /// Swaps the list under locker so it cannot interleave with Dispose; after disposal it does
        /// nothing.
        /// </summary>
        void UpdateData(AllSeriesViewModel viewModel)
        {
            lock (locker)
            {
                if (disposed) return;
                adapter.AllSeries = viewModel.Series;
            }
        }

        /// <summary>
        /// Setting AllSeries to null unhooks the adapter from the old list's collection events, if
        /// it raises them, and makes ItemCount 0 before disposed is raised.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                if (disposing && adapter != null)
                {
                    adapter.AllSeries = null;
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        readonly object locker = new object();

        class SpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            private readonly AllSeriesAdapter adapter;

            public SpanSizeLookup(AllSeriesAdapter adapter)
            {
                this.adapter = adapter;
            }

            /// <summary>
            /// Left and right cells take one of the two columns; the full-width type, and any other
            /// type, spans both. With 5 items, positions 0 to 3 form two rows and position 4 fills
            /// the third row alone.
            /// </summary>
            public override int GetSpanSize(int position)
            {
                switch (adapter.GetItemViewType(position))
                {
                    case AllSeriesAdapter.SeriesLeftId:
                    case AllSeriesAdapter.SeriesRightId:
                        return 1;
                    default:
                        return 2;
                }
            }
        }

        class SpaceItemDecoration : RecyclerView.ItemDecoration
        {
            private readonly int spacing;

            public SpaceItemDecoration(int spacing)
            {
                this.spacing = spacing;
            }

            /// <summary>
            /// Gives the first row a top gap, puts half the spacing on the inner side of each
            /// paired cell and a full gap below every cell. With spacing 16, a left cell gets 8 on
            /// its right and its partner 8 on its left, so the column gap is 16, the same as the
            /// recycler's side padding.
            /// </summary>
            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                var position = parent.GetChildLayoutPosition(view);
                var viewType = parent.GetAdapter().GetItemViewType(position);
                // Position 0 is always in the first row; position 1 is there when it is a right
                // cell, which GetItemViewType makes every odd position.
                if (position == 0 || position == 1 && viewType == AllSeriesAdapter.SeriesRightId)
                {
                    outRect.Top = spacing;
                }
                if (viewType == AllSeriesAdapter.SeriesLeftId)
                {
                    outRect.Right = spacing / 2;
                }
                else if (viewType == AllSeriesAdapter.SeriesRightId)
                {
                    outRect.Left = spacing / 2;
                }
                outRect.Bottom = spacing;
            }
        }

        /// <summary>
        /// Adapter over the view model's widget list; it follows collection changes on that list
        /// and passes them to the ExtAdapter base.
        /// </summary>
        class AllSeriesAdapter : ExtRecyclerView.ExtAdapter
        {
            private readonly IViewFactory viewFactory;
            private IList<IWidget> allSeries;

            public const int SeriesLeftId = 1;
            public const int SeriesRightId = 2;
            public const int SeriesFullId = 3;

            public AllSeriesAdapter(IViewFactory viewFactory, ExtRecyclerView recyclerView) : base(recyclerView)
            {
                this.viewFactory = viewFactory;
                HasStableIds = true;
            }

            /// <summary>
            /// The stable id mixes view type and series id: series Id 7 in a left cell gives 1 +
            /// 700 = 701. Because the type depends on position, an item that moves between left,
            /// right and full width gets a new id. Items must be SeriesWidget or the cast throws.
            /// </summary>
            public override long GetItemId(int position)
            {
                return GetItemViewType(position) + 100 * ((SeriesWidget) AllSeries[position]).Data.Id;
            }

            /// <summary>
            /// A null list reads as zero items.
            /// </summary>
            public override int ItemCount => AllSeries?.Count ?? 0;

            public IList<IWidget> AllSeries
            {
                get { return allSeries; }
                set
                {
                    // An equal list is ignored, so repeated view model notifications do not reset
                    // the grid.
                    if (Equals(allSeries, value)) return;

                    // The old list is unhooked before the swap so its later changes no longer
                    // reach this adapter.
                    var oldNotifyCollection = allSeries as INotifyCollectionChanged;
                    if (oldNotifyCollection != null)
                    {
                        oldNotifyCollection.CollectionChanged -= OnCollectionChanged;
                    }

                    allSeries = value;
                    NotifyChanged();

                    var newNotifyCollection = allSeries as INotifyCollectionChanged;
                    if (newNotifyCollection != null)
                    {
                        newNotifyCollection.CollectionChanged += OnCollectionChanged;
                    }
                }
            }

            /// <summary>
            /// Binds only through CellHolder; holders of any other type are left as they are.
            /// </summary>
            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var cellHolder = holder as CellHolder;
                cellHolder?.UpdateData(GetItem(holder.ItemViewType, position));
            }

            /// <summary>
            /// Cells implementing ICellView get PopulateLayout once here, at creation, not on every
            /// bind.
            /// </summary>
            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                var view = viewFactory.CreateView(viewType);
                var celview = view as ICellView;
                celview?.PopulateLayout();
                return new CellHolder(view);
            }


            /// <summary>
            /// Even positions are left cells and odd ones right cells, except that an even position
            /// holding the last item is full width. With 3 items: left, right, full; with 4: left,
            /// right, left, right.
            /// </summary>
            public override int GetItemViewType(int position)
            {
                if (position % 2 == 0 && position + 1 == AllSeries.Count)
                {
                    return SeriesFullId;
                }
                else if (position % 2 == 0)
                {
                    return SeriesLeftId;
                }
                else
                {
                    return SeriesRightId;
                }
            }

            /// <summary>
            /// The view type is not used; the item is looked up by position alone.
            /// </summary>
            public object GetItem(int viewType, int position)
            {
                return AllSeries[position];
            }

            /// <summary>
            /// Passes each change of the bound list on to the base's NotifyChanged.
            /// </summary>
            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                NotifyChanged(e, 0);
            }
        }
    }
}
