/*
 * Android renderer for the series page. One RecyclerView inside a pull-to-refresh layout lists
 * these rows in order: the series header, an optional loader row, an optional shelf, the rows of
 * the collapsible groups of singles, the user's own-review row, an optional sort switcher, and
 * then the reviews. On the shop variant the singles fill a three-column grid; otherwise they form
 * a one-column accordion. View-model changes are copied into SeriesPageAdapter, whose setters work
 * out where each section starts in the flat list and report only that range. The renderer is also
 * the view factory the adapter calls to build each row, and the span lookup and spacing decoration
 * ask the adapter for row types and in-group indices.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Comments;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Views.Main;
using Xamarin.Forms.Platform.Android;
using EvdaLor.Localization;

[assembly:
    Xamarin.Forms.ExportRenderer(typeof(SeriesLibraryPageContent), typeof(SeriesPageViewRenderer))]

namespace EvdaLor.Droid.Renderers.NativeViews
{
    /// <summary>
    /// Serves as the control factory for the page, as the IViewFactory that SeriesPageAdapter calls
    /// for every new row, and as the refresh listener of the wrapper it returns.
    /// </summary>
    class SeriesPageViewRenderer : NativeContentViewRenderer<SwipeRefreshLayout, SeriesViewModel>, IViewFactory, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Set once in CreateControl from the element type. It chooses the grid layout, the shop
        /// group initializer, and which single and header cells CreateView builds.
        /// </summary>
        bool isShopSeries;
        private SeriesPageAdapter adapter;

        protected override SwipeRefreshLayout CreateControl(Context context)
        {
            // Must be known before the layout and adapter are configured below and before
            // CreateView runs, since both branch on it.
            isShopSeries = Element is SeriesShopPageContent;

            var list = new ExtRecyclerView(context);
            adapter = new SeriesPageAdapter(this, list);
            if (isShopSeries)
            {
                // Three spans per row. The lookup gives each single one span and every other row
                // all three, so singles sit three across.
                var layoutManager = new GridLayoutManager(context, 3, LinearLayoutManager.Vertical, false);
                layoutManager.SetSpanSizeLookup(new SeriesSpanSizeLookup(adapter));
                list.SetLayoutManager(layoutManager);
                // The group initializer must be in place before any Singles list reaches the
                // adapter, because the Singles setter passes it into each new SeriesGroupList.
                // Setting it right after construction keeps that order.
                adapter.SetGruopsExpander(new SeriesGroupList.ShopGroupInitializer());
            }
            else
            {
                list.SetLayoutManager(new LinearLayoutManager(context, LinearLayoutManager.Vertical, false));
                adapter.SetGruopsExpander(new SeriesGroupList.LibraryGroupInitializer());
            }
            // No item animator, so the add, replace and remove notifications from the adapter
            // redraw rows without change animations.
            list.SetItemAnimator(null);
            list.HasFixedSize = true;
            list.HorizontalScrollBarEnabled = false;
            list.VerticalScrollBarEnabled = true;
            list.SetAdapter(adapter);
            list.AddItemDecoration(new SpaceItemsDecoration(Const.General.Spacing.ToPixels(), adapter));
            // Keeps up to 100 off-screen rows bound, so scrolling back to them does not rebind.
            list.SetItemViewCacheSize(100);
            list.SetClipChildren(false);

            var wrapper = new SwipeRefreshLayout(context);
            // -1 is MATCH_PARENT for both width and height, so the list fills the refresh layout.
            wrapper.AddView(list, new ViewGroup.LayoutParams(-1, -1));
            wrapper.SetOnRefreshListener(this);
            return wrapper;
        }

        /// <summary>
        /// Serializes UpdateData and Dispose, which both write to the adapter.
        /// </summary>
        private readonly object locker = new object();

        protected override void OnViewModelChanged(SeriesViewModel oldValue, SeriesViewModel newValue)
        {
            UpdateData(newValue);
        }

        protected override void OnViewModelPropertyChanged(SeriesViewModel viewModel, PropertyChangedEventArgs args)
        {
            UpdateData(viewModel);
        }

        /// <summary>
        /// Copies the view model into the adapter. The series header and loader are always copied.
        /// The shelf, groups, own review, sort type and reviews are copied only when the view model
        /// is not busy, so during a load the previous content stays on screen. Any property change
        /// reruns the whole copy, but each adapter setter returns early on an unchanged value, so
        /// only real changes notify the list.
        /// </summary>
        private void UpdateData(SeriesViewModel viewModel)
        {
            lock (locker)
            {
                adapter.SeriesWidget = viewModel.Series;
                adapter.Loader = viewModel.Loader;
                if (viewModel.IsBusy == false)
                {
                    // Order matters here. Each setter computes its row position from the sections
                    // before it (header, loader, shelf, groups, own-review row, switcher), so
                    // earlier sections are updated first and later setters see their current
                    // sizes.
                    adapter.Foliants = viewModel.Foliants;
                    adapter.Singles = viewModel.Groups;
                    adapter.MyReview = viewModel.MyReview;
                    adapter.SortType = viewModel.ReviewProvider.EfficientSortType;
                    adapter.Reviews = viewModel.ReviewProvider.Reviews;
                }
            }
        }

        /// <summary>
        /// Declared async void because it is the Android listener callback. Nothing awaits it, so
        /// exceptions are caught here. When the refresh command returns true the spinner stops at
        /// once; otherwise FakeRefresh is called on the control with 1000.
        /// </summary>
        public async void OnRefresh()
        {
            try
            {
                var isServerValid = await ViewModel.RefreshCommand.ExecuteAsync(null);
                if (isServerValid)
                    Control.Refreshing = false;
                else
                    Control.FakeRefresh(1000);
            }
            catch (Exception)
            {
                // The renderer may have been disposed while the command ran, in which case Control
                // is left alone.
                if (!Disposed)
                    Control.Refreshing = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (locker)
            {
                if (!Disposed)
                {
                    try
                    {
                        // Detaches the renderer as refresh listener. Any error raised here is
                        // swallowed so that disposal still reaches base.Dispose.
                        Control.SetOnRefreshListener(null);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }

                // Setting Reviews to null makes the adapter unsubscribe from the view model's
                // review collection and switch to an empty list. Later changes to that collection
                // then no longer reach this adapter.
                if (disposing && adapter != null)
                    adapter.Reviews = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the row view for each adapter view type. Widgets that take commands read them
        /// from the current ViewModel at the moment the row is created.
        /// </summary>
        public View CreateView(int viewType)
        {
            switch (viewType)
            {
                case SeriesPageAdapter.MyRewiewId:
                    return new MyReviewWiget(Context, ViewModel.EditReviewCommand);
                case SeriesPageAdapter.WriteReviewId:
                    return new WriteMyReviewWiget(Context, ViewModel.WriteReviewCommand);
                case SeriesPageAdapter.SeriesWigetId:
                    return new FullSeriesCell(Context);
                case SeriesPageAdapter.ReviewSwitcherId:
                    return new ReviewSwitchWiget(Context, ViewModel.SwitchReviewCommand);
                case SeriesPageAdapter.ReviewId:
                    return new ReviewWiget(Context, ViewModel.ShowProfileCommand, ViewModel.VoteForCommand);
                case SeriesPageAdapter.SingleLoaderId:
                    // The loader row and the reviews' show-more row both use ShowMoreWidget, each
                    // with its own set of texts.
                    return new ShowMoreWidget(Context, AppResources.Loading, AppResources.Loading, AppResources.Loading, AppResources.LoadingNoNetwork);
                case SeriesPageAdapter.ShowMoreId:
                    return new ShowMoreWidget(Context, AppResources.Loading, AppResources.LoadingNoMoreReview, AppResources.ReviewSeriesBeFirt, AppResources.LoadingNoNetwork);
                case SeriesPageAdapter.FoliantsShelfId:
                    return new ShelfWigetView(Context, true);
                case SeriesPageAdapter.GroupHeaderId:
                    return new AccordionHeaderCell(Context, !isShopSeries);
                // SingleWigetId has no case of its own and lands here. It gets the compact grid
                // cell on the shop page and the accordion cell in the library.
                default:
                    if (isShopSeries)
                        return new CompactSingleCell(Context);

                    return new AccordionSingleLibraryCell(Context);
            }
        }

        /// <summary>
        /// Tells the grid how many of its three spans a row takes.
        /// </summary>
        class SeriesSpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            private readonly SeriesPageAdapter adapter;

            public SeriesSpanSizeLookup(SeriesPageAdapter adapter)
            {
                this.adapter = adapter;
            }

            public override int GetSpanSize(int position)
            {
                var viewType = adapter.GetItemViewType(position);
                // Singles take one span, so three fit per row. Headers, shelves, reviews and every
                // other row take all three spans and sit alone on their row.
                return viewType == SeriesPageAdapter.SingleWigetId ? 1 : 3;
            }
        }

        /// <summary>
        /// Adds spacing around each row according to its concrete cell type, using rowSpacing
        /// pixels as the base unit.
        /// </summary>
        class SpaceItemsDecoration : RecyclerView.ItemDecoration
        {
            private readonly int rowSpacing;
            private readonly SeriesPageAdapter adapter;

            public SpaceItemsDecoration(int rowSpacing, SeriesPageAdapter adapter)
            {
                this.rowSpacing = rowSpacing;
                this.adapter = adapter;
            }

            public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                // The series header gets no offsets and sits flush.
                if (view is FullSeriesCell)
                    return;

                // Own-review, write-review and show-more rows get spacing both above and below.
                if (view is MyReviewWiget || view is WriteMyReviewWiget ||view is ShowMoreWidget)
                {
                    outRect.Bottom = rowSpacing;
                    outRect.Top = rowSpacing;
                }
                else if (view is AccordionHeaderCell)
                {
                    // A group header gets space only above it.
                    outRect.Top = rowSpacing;
                }
                else if (view is AccordionSingleLibraryCell)
                {
                    // Only the first single of a group (in-group index 0) gets top spacing, and
                    // only when the row above is not a group header, which already added space
                    // above itself. Every single also gets side insets and a 2-pixel bottom gap
                    // that separates singles within a group.
                    var overallPosition = parent.GetChildLayoutPosition(view);
                    var position = adapter.GetSingleInGroupIndex(parent.GetChildLayoutPosition(view));
                    if (position == 0 && adapter.GetItemViewType(overallPosition - 1) != SeriesPageAdapter.GroupHeaderId)
                    {
                        outRect.Top = rowSpacing;
                    }
                    outRect.Left = rowSpacing;
                    outRect.Right = rowSpacing;
                    outRect.Bottom = 2;
                }
                else if (view is CompactSingleCell)
                {
                    // GetChildLayoutPosition gives the flat adapter position, which
                    // GetSingleInGroupIndex turns into the index within the group.
                    var position = adapter.GetSingleInGroupIndex(parent.GetChildLayoutPosition(view));
                    // sideSpacing is four thirds of the base spacing, in pixels. Each column gives
                    // up sideSpacing of width in total, so the three cells stay equal in width.
                    // Example: with rowSpacing 12 and sideSpacing 16, the first cell is 12 left
                    // and 4 right, the middle cell 8 and 8, and the last cell 4 and 12. That
                    // leaves 12 pixels at both screen edges and 4 + 8 = 12 between neighbours.
                    var sideSpacing = (Const.General.Spacing*4d/3d).ToPixels();
                    // The column comes from the index within the group. This matches the grid
                    // because every group header fills a whole row, so each group's first single
                    // starts a new row.
                    var forstInRow = (position%3) == 0;
                    var lastInRow = ((position + 1)%3) == 0;

                    if (forstInRow)
                    {
                        outRect.Left = rowSpacing;
                        outRect.Right = sideSpacing - rowSpacing;
                    }
                    else if (lastInRow)
                    {
                        outRect.Left = sideSpacing - rowSpacing;
                        outRect.Right = rowSpacing;
                    }
                    else
                    {
                        outRect.Left = sideSpacing / 2;
                        outRect.Right = sideSpacing / 2;
                    }

                    outRect.Top = rowSpacing;
                }
                else
                {
                    // Every other row, such as the shelf, the sort switcher and the reviews, gets
                    // space only below.
                    outRect.Bottom = rowSpacing;
                }
            }
        }

        /// <summary>
        /// Flattens the page into one list. As GetItemViewType reads it, the order is: header at 0,
        /// loader row if Loader is set, shelf row if Foliants is set, the visible rows of the group
        /// tree, one row for the own review or the write prompt, the switcher if SortType is not
        /// None, and then Reviews. Each setter recomputes where its section starts from the
        /// sections before it. The adapter also listens to the tree, so collapsing or expanding a
        /// group removes or inserts the matching rows.
        /// </summary>
        class SeriesPageAdapter : ExtRecyclerView.ExtAdapter, IGroupCollapseExpandListener
        {
            /// <summary>
            /// View type ids. They stay below 100 so that GetItemId can keep the type in the last
            /// two decimal digits of an id.
            /// </summary>
            public const int SeriesWigetId = 1;
            public const int GroupHeaderId = 2;
            public const int SingleWigetId = 3;
            public const int MyRewiewId = 4;
            public const int ReviewSwitcherId = 5;
            public const int ReviewId = 6;
            public const int ShowMoreId = 7;
            public const int WriteReviewId = 8;
            public const int SingleLoaderId = 9;
            public const int FoliantsShelfId = 10;

            private ILoader loader;
            private SeriesGroupList tree;
            private readonly IViewFactory viewFactory;
            private SeriesWidget seriesWidget;
            private Review myReview;
            private IList<Review> reviews;
            private SortType sortType;
            private IList<SeriesGroupViewModel> singles;
            private ShelfWidget foliants;
            /// <summary>
            /// Handed to every SeriesGroupList that the Singles setter builds; it is set through
            /// SetGruopsExpander.
            /// </summary>
            private IColapsableListCollapseStateInitializer treeStateInitializer;

            public SeriesPageAdapter(IViewFactory viewFactory, ExtRecyclerView recycler) : base(recycler)
            {
                this.viewFactory = viewFactory;
                // Stable ids depend on GetItemId, which builds each row's id from its view type
                // and the item's own id.
                HasStableIds = true;
            }

            public void SetGruopsExpander(IColapsableListCollapseStateInitializer treeStateInitializer)
            {
                this.treeStateInitializer = treeStateInitializer;
            }

            /// <summary>
            /// Adds up the row counts of all sections. The constant 1 is the own-review row, which
            /// always exists as either the review or the write prompt. Example: with header,
            /// loader, shelf, 5 tree rows, a sort type and 4 reviews, the count is 4 + 5 + 1 + 1 +
            /// 1 + 1 + 1 = 14.
            /// </summary>
            public override int ItemCount
            {
                get
                {
                    var count = Reviews?.Count ?? 0;
                    count += tree?.Count ?? 0;
                    count += 1;
                    if (SeriesWidget != null) count++;
                    if (SortType != SortType.None) count++;
                    if (Foliants != null) count++;
                    if (Loader != null) count++;
                    return count;
                }
            }

            public SeriesWidget SeriesWidget
            {
                get { return seriesWidget; }
                // Reports Add at row 0 the first time a widget arrives and Replace on later
                // changes. The header row is always at position 0.
                set
                {
                    if (seriesWidget == value)
                        return;

                    if (seriesWidget == null)
                    {
                        seriesWidget = value;
                        NotifyChanged(NotifyCollectionChangedAction.Add, 0, 1);
                    }
                    else
                    {
                        seriesWidget = value;
                        NotifyChanged(NotifyCollectionChangedAction.Replace, 0, 1);
                    }
                }
            }

            public ILoader Loader
            {
                get { return loader; }
                set
                {
                    if (loader == value)
                        return;

                    loader = value;
                    // The loader row follows the series header, so it is at 1 when a header is set
                    // and at 0 otherwise.
                    var index = SeriesWidget == null ? 0 : 1;
                    if (loader == null)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Remove, index, 1);
                    }
                    else
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Add, index, 1);
                    }
                }
            }

            public ShelfWidget Foliants
            {
                get { return foliants; }
                set
                {
                    if (foliants == value)
                        return;

                    // The shelf comes after the header and loader rows; with both present it is
                    // row 2.
                    var index = SeriesWidget == null ? 0 : 1;
                    if (Loader != null) index++;

                    // Reports Add when no shelf was shown, Replace when one shelf replaces
                    // another, and Remove when the shelf is cleared.
                    if (foliants == null)
                    {
                        foliants = value;
                        NotifyChanged(NotifyCollectionChangedAction.Add, index, 1);
                    }
                    else
                    {
                        foliants = value;
                        if (foliants != null)
                        {
                            NotifyChanged(NotifyCollectionChangedAction.Replace, index, 1);
                        }
                        else
                        {
                            NotifyChanged(NotifyCollectionChangedAction.Remove, index, 1);
                        }

                    }
                }
            }

            public IList<SeriesGroupViewModel> Singles
            {
                // Rebuilds the group tree. It first reports removal of every row the old tree
                // showed. It then builds a new SeriesGroupList over the new groups, with this
                // adapter as its collapse and expand listener, and reports the new tree's rows as
                // added. Both ranges start right after the header, loader and shelf rows. There is
                // no getter; the rows are read through tree.
                set
                {
                    // An equal list, including the same instance, is ignored and no rows are
                    // rebuilt.
                    if (Equals(singles, value)) return;
                    var offset = SeriesWidget == null ? 0 : 1;
                    if (Loader != null) offset++;
                    if (Foliants != null) offset++;
                    var count = tree?.Count ?? 0;
                    if (count > 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Remove, offset, count);
                    }
                    singles = value;
                    tree = new SeriesGroupList(singles, this, treeStateInitializer);
                    count = tree.Count;
                    if (count > 0)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Add, offset, count);
                    }
                }
            }

            public Review MyReview
            {
                get { return myReview; }
                set
                {
                    if (myReview == value)
                        return;

                    // The own-review row always exists, so every change is a Replace at the row
                    // right after the tree. Whether it shows the review or the write prompt is
                    // decided again by GetItemViewType when the row is rebound.
                    var index = SeriesWidget == null ? 0 : 1;
                    if (Loader != null) index++;
                    if (Foliants != null) index++;
                    index += tree?.Count ?? 0;
                    myReview = value;
                    NotifyChanged(NotifyCollectionChangedAction.Replace, index, 1);
                }
            }

            public SortType SortType
            {
                get { return sortType; }
                set
                {
                    if (sortType == value) return;
                    // Starts at 1 to step past the own-review row, then adds the header, loader,
                    // shelf and tree rows that come before the switcher.
                    var index = 1;
                    if (SeriesWidget != null) index++;
                    if (Loader != null) index++;
                    if (Foliants != null) index++;
                    index += tree?.Count ?? 0;
                    // None to a sort type reports Add, a sort type to None reports Remove, and one
                    // sort to another reports Replace. The field is stored before each
                    // notification, so FirstRewiewIndex and ItemCount already match the new layout
                    // when the list reacts.
                    if (sortType != SortType.None && value != SortType.None)
                    {
                        sortType = value;
                        NotifyChanged(NotifyCollectionChangedAction.Replace, index, 1);
                    }
                    else if (value != SortType.None)
                    {
                        sortType = value;
                        NotifyChanged(NotifyCollectionChangedAction.Add, index, 1);
                    }
                    else
                    {
                        sortType = value;
                        NotifyChanged(NotifyCollectionChangedAction.Remove, index, 1);
                    }
                }
            }

            public IList<Review> Reviews
            {
                get { return reviews; }
                // Removes the old review rows, swaps the list and adds the new rows. Only the list
                // currently shown keeps a subscription, so its own add and remove events are
                // forwarded through OnCollectionChanged. A null value becomes an empty list, so
                // after the first assignment Reviews is never null.
                set
                {
                    if (Equals(reviews, value))
                        return;

                    if (reviews is INotifyCollectionChanged oldList)
                    {
                        oldList.CollectionChanged -= OnCollectionChanged;
                    }
                    if (reviews != null)
                    {
                        // Removal is reported before the swap, while reviews.Count still gives the
                        // number of old rows.
                        NotifyChanged(NotifyCollectionChangedAction.Remove, FirstRewiewIndex, reviews.Count);
                    }
                    reviews = value ?? new List<Review>();
                    if (reviews is INotifyCollectionChanged newList)
                    {
                        newList.CollectionChanged += OnCollectionChanged;
                    }
                    if (reviews != null)
                    {
                        NotifyChanged(NotifyCollectionChangedAction.Add, FirstRewiewIndex, reviews.Count);
                    }
                }
            }

            /// <summary>
            /// Turns a flat adapter position into the index of a single within its group. It steps
            /// back over the loader, shelf and header rows to reach a tree index, then asks the
            /// tree. Example: with loader and shelf present, position 5 becomes tree index 2.
            /// </summary>
            public int GetSingleInGroupIndex(int position)
            {
                if (Loader != null) position -= 1;
                if (Foliants != null) position -= 1;
                return tree.GetItemInGroupIndex(position - 1);
            }

            public void OnCollapsed(int startIndex, int count, int headerIndex = -1)
            {
                // Called by the tree with a tree-relative start index. Shifting it by the header,
                // loader and shelf rows gives the flat range to remove.
                var offset = SeriesWidget == null ? 0 : 1;
                if (Foliants != null) offset++;
                if (Loader != null) offset++;
                NotifyItemRangeRemoved(startIndex + offset, count);
            }

            public void OnExpanded(int startIndex, int count, int headerIndex = -1)
            {
                // Same shift as OnCollapsed, here for the rows being inserted.
                var offset = SeriesWidget == null ? 0 : 1;
                if (Loader != null) offset++;
                if (Foliants != null) offset++;
                NotifyItemRangeInserted(startIndex + offset, count);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // Binds the item found by view type and position. Holders whose view is not an
                // ICellView get nothing.
                var cellViewHolder = holder as ViewHolder;
                cellViewHolder?.UpdateData(GetItem(holder.ItemViewType, position));
            }

            protected override RecyclerView.ViewHolder OnCreateViewHolder(int viewType)
            {
                // PopulateLayout runs once for each created view, before the holder is first
                // bound.
                var cell = viewFactory.CreateView(viewType);
                (cell as ICellView)?.PopulateLayout();
                return new ViewHolder(cell);
            }

            public override int GetItemViewType(int position)
            {
                // Walks the sections in list order, decrementing newPosition past each optional
                // row that is present; position 0 is always the header type. Example: with loader,
                // shelf, 5 tree rows and a sort type, position 3 maps to tree index 0, position 8
                // is the own-review row, position 9 is the switcher, and reviews start at 10.
                if (position < FirstRewiewIndex)
                {
                    var newPosition = position;

                    if (newPosition == 0)
                        return SeriesWigetId;

                    if (Loader != null && --newPosition == 0)
                        return SingleLoaderId;

                    if (Foliants != null && --newPosition == 0)
                        return FoliantsShelfId;

                    var count = tree?.Count ?? 0;
                    if (--newPosition < count)
                    {
                        var item = tree?[newPosition];
                        // A tree entry that is a SingleWidget is a single; any other entry is
                        // shown as a group header.
                        return item is SingleWidget ? SingleWigetId : GroupHeaderId;
                    }

                    if (newPosition == count)
                        return MyReview != null ? MyRewiewId : WriteReviewId;

                    return ReviewSwitcherId;
                }

                var review = Reviews[position - FirstRewiewIndex];
                // A review entry that is also an ILoader is shown as the show-more row.
                return review is ILoader ? ShowMoreId : ReviewId;
            }

            public override long GetItemId(int position)
            {
                // Ids are built as type + 100 × item id, so a single and a review that share a
                // numeric id still get different ids. Example: a single whose data id is 42 gets 3
                // + 4200 = 4203. A group header uses its hash code with the last two digits
                // dropped, so hash 12345 gives 2 + 12300 = 12302. All other rows use the bare view
                // type.
                var viewType = GetItemViewType(position);
                var item = GetItem(viewType, position);

                if (viewType == SingleWigetId)
                {
                    return viewType + 100*((item as SingleWidget).Data.Id);
                }

                if (viewType == ReviewId)
                {
                    return viewType + 100*(GetItem(viewType, position) as Review).Id;
                }

                if (viewType == GroupHeaderId)
                {
                    return viewType + 100 * (GetItem(viewType, position).GetHashCode()/100);
                }

                return viewType;
            }

            private object GetItem(int viewType, int position)
            {
                // Returns the object bound to a row. For tree rows it strips the loader and shelf
                // rows and the header row at 0 to get the tree index, in the same way as
                // GetSingleInGroupIndex. The switcher row is bound to the SortType value itself.
                // Both own-review cell types get MyReview, which is null when the write prompt is
                // shown.
                switch (viewType)
                {
                    case SeriesWigetId:
                        return SeriesWidget;
                    case SingleLoaderId:
                        return Loader;
                    case FoliantsShelfId:
                        return Foliants;
                    case MyRewiewId:
                    case WriteReviewId:
                        return MyReview;
                    case ReviewSwitcherId:
                        return SortType;
                    case ReviewId:
                    case ShowMoreId:
                        return Reviews[position - FirstRewiewIndex];
                    default:
                        if (Loader != null) position--;
                        if (Foliants != null) position--;
                        return tree[position - 1];
                }
            }

            private int FirstRewiewIndex
            {
                // Flat position of the first review: the tree rows plus each present header,
                // shelf, switcher and loader row, plus 1 for the own-review row. It reads the
                // sortType field, so it reflects a new sort type as soon as the setter stores it.
                get
                {
                    var index = tree?.Count ?? 0;
                    if (SeriesWidget != null) index++;
                    if (Foliants != null) index++;
                    if (sortType != SortType.None) index++;
                    if (Loader != null) index++;
                    return index + 1;
                }
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Forwards the review list's own change events, shifted by the position of the
                // first review row.
                NotifyChanged(e, FirstRewiewIndex);
            }

            class ViewHolder : RecyclerView.ViewHolder
            {
                public ViewHolder(View itemView) : base(itemView)
                {
                }

                public void UpdateData(object data)
                {
                    if (!(ItemView is ICellView cell))
                    {
                        return;
                    }

                    cell.UpdateData(data);
                }
            }
        }
    }
}
