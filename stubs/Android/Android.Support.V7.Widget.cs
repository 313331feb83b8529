// Stand-in for the Android Support Library v7's RecyclerView (Xamarin.Android.Support.v7.RecyclerView):
// RecyclerView with its adapter, view holder, item decoration, layout params, state and scroll
// listener, and the linear and grid layout managers, as the Android head calls them. Nothing is laid
// out or scrolled here: the recycler keeps its adapter, layout manager and decorations.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        /// <summary>
        /// Nothing in this stub sets ScrollState or calls the scroll listeners kept below, so it
        /// stays ScrollStateIdle, while Android moves it through dragging and settling and reports
        /// each change to them.
        /// </summary>
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        private readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        private Adapter adapter;

        public RecyclerView(Context context)
            : base(context)
        {
        }

        public bool HasFixedSize { get; set; }

        public int ScrollState { get; private set; }

        private LayoutManager layoutManager;

        public Adapter GetAdapter()
        {
            return adapter;
        }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            layoutManager = layout;
        }

        public LayoutManager GetLayoutManager()
        {
            return layoutManager;
        }

        public void SetItemAnimator(ItemAnimator animator)
        {
        }

        public void SetItemViewCacheSize(int size)
        {
        }

        public void AddItemDecoration(ItemDecoration decor)
        {
            decorations.Add(decor);
        }

        public void RemoveItemDecoration(ItemDecoration decor)
        {
            decorations.Remove(decor);
        }

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        public void RemoveOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Remove(listener);
        }

        /// <summary>
        /// Always -1 here, whereas Android returns the child's position and gives -1 only for a
        /// view it does not hold.
        /// </summary>
        public int GetChildLayoutPosition(View child)
        {
            return -1;
        }

        public int GetChildAdapterPosition(View child)
        {
            return -1;
        }

        public void StopScroll()
        {
        }

        public virtual void SmoothScrollBy(int dx, int dy)
        {
        }

        /// <summary>
        /// Does nothing here, where Android hands the scroll to the layout manager;
        /// ScrollToPosition is the same.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position)
        {
        }

        public virtual void ScrollToPosition(int position)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual long GetItemId(int position)
            {
                return -1;
            }

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            /// <summary>
            /// The Notify methods are empty here, while Android tells the recycler's observers so
            /// that it rebinds or animates the changed items.
            /// </summary>
            public void NotifyDataSetChanged()
            {
            }

            public void NotifyItemChanged(int position)
            {
            }

            public void NotifyItemInserted(int position)
            {
            }

            public void NotifyItemRemoved(int position)
            {
            }

            public void NotifyItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public void NotifyItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public void NotifyItemRangeRemoved(int positionStart, int itemCount)
            {
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; set; }

            public int AdapterPosition { get; internal set; } = -1;

            public int ItemViewType { get; internal set; }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context)
            : this(context, Vertical, false)
        {
        }

        /// <summary>
        /// reverseLayout is dropped, unlike Android, which keeps it and lays items out from the
        /// end.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        public int Orientation { get; set; }

        protected virtual int GetExtraLayoutSpace(RecyclerView.State state)
        {
            return 0;
        }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        private SpanSizeLookup spanSizeLookup;

        public GridLayoutManager(Context context, int spanCount)
            : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout)
            : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }

        /// <summary>
        /// The lookup is only stored; Android asks it for each item's span size.
        /// </summary>
        public void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup)
        {
            this.spanSizeLookup = spanSizeLookup;
        }

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
    }

    public static class OrientationHelper
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
    }
}
