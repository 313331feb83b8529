/*
 * Shows a list of images in a swipeable pager on a black frame and advances it by one page every
 * ten seconds while nobody is touching it. SetData passes the image list and a tap command down to
 * the adapter, which builds one ImageWidget per position and keeps it for reuse. Timing rests on a
 * single deadline field: touches reset it, and each delayed check compares against it before
 * scrolling and scheduling the next check.
 */
namespace EvdaLor.Droid.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using EvdaLor.Droid.Widgets;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Views;
    using ViewPager = Android.Support.V4.View.ViewPager;
    using Android.Widget;
    using PagerAdapter = Android.Support.V4.View.PagerAdapter;

    /// <summary>
    /// A black-backed pager that advances one image every ten seconds after the last touch.
    /// </summary>
    sealed class GalleryWidget : FrameLayout
    {

        /// <summary>
        /// Fallback command, used when SetData gets no command of its own.
        /// </summary>
        private readonly ICommand previewCommand;
        private readonly GalleryPagerView pagerView;

        public GalleryWidget(Context context, int width, int height, ICommand previewCommand = null)
            : base(context)
        {
            this.previewCommand = previewCommand;
            pagerView = new GalleryPagerView(context, width, height);
            AddView(pagerView);
            SetBackgroundColor(Color.Black);
        }

        public void SetData(List<string> images, ICommand previewCommand = null)
        {
            // A null argument keeps the command given to the constructor.
            pagerView.DetailsCommand = previewCommand ?? this.previewCommand;
            pagerView.Items = images;
        }

        /// <summary>
        /// The pager was added first at index 0, so index 1 stacks the new view over the images.
        /// </summary>
        public void InsertViewAboveImage(View view,
            FrameLayout.LayoutParams layoutParams)
        {
            // Index 1 places the added view right above the pager and below anything added later.
            this.AddView(view, 1, layoutParams);
        }

        /// <summary>
        /// Swipe events reset the deadline in OnTouchEvent, and ScrollIfNeeded reads it to decide
        /// whether to advance.
        /// </summary>
        private sealed class GalleryPagerView : ViewPager
        {
            /// <summary>
            /// The 9-second deadline is just below the 10-second post, so the delayed check finds
            /// it passed.
            /// </summary>
            private DateTime updateTime = DateTime.Now.AddSeconds(9);
            private readonly MyAdapter adapter;

            public GalleryPagerView(Context context, int width, int height)
                : base(context)
            {
                // The adapter is kept in a field as well, so the setters below can reach its
                // Command and Items.
                Adapter = adapter = new MyAdapter(context, width, height);
                // Starts the first check chain; later chains start each time a touch ends.
                PostDelayed(ScrollIfNeeded, 10000);
            }

            public ICommand DetailsCommand
            {
                set { adapter.Command = value; }
            }

            public List<string> Items
            {
                set { adapter.Items = value; }
            }

            public override Boolean OnTouchEvent(MotionEvent e)
            {
                if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                {
                    // Each lift or cancel posts a new check, so several may be pending; only ones
                    // that run after this deadline scroll.
                    updateTime = DateTime.Now.AddSeconds(9);
                    PostDelayed(ScrollIfNeeded, 10000);
                }
                else
                {
                    // While a finger is down the deadline is pushed to the maximum, so pending
                    // checks do nothing.
                    updateTime = DateTime.MaxValue;
                }
                return base.OnTouchEvent(e);
            }

            private void ScrollIfNeeded()
            {
                // Checks scheduled before a newer touch find the deadline still ahead and return,
                // so only the newest chain keeps scrolling.
                if (updateTime >= DateTime.Now)
                    return;
                updateTime = DateTime.Now.AddSeconds(9);
                try
                {
                    // With no items the page is left alone, but the next check is still posted.
                    if (Adapter.Count > 0)
                        SetCurrentItem(++CurrentItem%Adapter.Count, true);
                    PostDelayed(ScrollIfNeeded, 10000);
                }
                catch (Java.Lang.Exception)
                {
                }
            }

            private class MyAdapter : PagerAdapter
            {
                private readonly Context context;
                private readonly int width;
                private readonly int height;
                private IList<string> items;
                /// <summary>
                /// Keyed by the wrapped position, so each item index has at most one widget.
                /// </summary>
                private readonly Dictionary<int, ImageWidget> views = new Dictionary<int, ImageWidget>();

                public MyAdapter(Context context, int width, int height)
                {
                    this.context = context;
                    this.width = width;
                    this.height = height;
                }

                public override Boolean IsViewFromObject(View view, Java.Lang.Object objectValue)
                {
                    // InstantiateItem returns the widget itself, so the page key and the view are
                    // the same object.
                    return view == objectValue;
                }

                public override Int32 Count
                {
                    get { return Items?.Count ?? 0; }
                }

                public ICommand Command { get; set; }

                public IList<string> Items
                {
                    get { return items; }
                    set
                    {
                        items = value;
                        // Combined with PositionNone below, this makes the pager rebuild every
                        // page for the new list.
                        NotifyDataSetChanged();
                    }
                }

                public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
                {
                    // Views are cached per position and reused for every later instantiation of
                    // that page.
                    position = position%Items.Count;
                    ImageWidget imageWidget;
                    var item = Items[position];
                    if (!views.TryGetValue(position, out imageWidget))
                    {
                        imageWidget = new ImageWidget(context, width, height, true)
                        {
                            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                                ViewGroup.LayoutParams.MatchParent)
                        };
                        views.Add(position, imageWidget);
                    }

                    // Image and command are set on every call, so a cached widget shows the
                    // current list's item.
                    imageWidget.Image = item;
                    imageWidget.Command = Command;

                    container.AddView(imageWidget);
                    return imageWidget;
                }

                public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
                {
                    // The widget leaves the container but stays in the cache for reuse.
                    container.RemoveView((View)objectValue);
                }

                public override Int32 GetItemPosition(Java.Lang.Object objectValue)
                {
                    // Reporting every page as gone makes NotifyDataSetChanged destroy and
                    // re-create all pages.
                    return PagerAdapter.PositionNone;
                }
            }
        }
    }
}
