/*
 * Makes a recycler snap: with snapping on, it centers the child nearest the middle once the user's
 * scroll comes to rest. A tap on an off-center child becomes a smooth scroll that centers that
 * child. A scroll listener, attached only while snapping is on, keeps scroll state in shared flags
 * that the touch overrides read. Every child's position is measured with the first child's width,
 * so children are taken to be equally wide.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;

namespace EvdaLor.Droid.Controls
{
    class SnapRecyclerView : ExtRecyclerView
    {
        /// <summary>
        /// Touch events less than 20 ms apart, during a drag while scrolling is set, count as user
        /// scrolling.
        /// </summary>
        private readonly TimeSpan minimumScrollEventOffsetMs = TimeSpan.FromMilliseconds(20);
        private bool snapEnabled;
        private bool userScrolling;
        private bool scrolling;
        private int scrollState;
        private DateTime lastScrollTime;
        private readonly MyOnScrollListener scrollListener;

        public SnapRecyclerView(Context context) : base(context)
        {
            scrollListener = new MyOnScrollListener(this);
        }

        public void SetSnapEnabled(bool isEnabled)
        {
            if (isEnabled == snapEnabled)
                return;

            snapEnabled = isEnabled;
            if (snapEnabled)
            {
                AddOnScrollListener(scrollListener);
            }
            else
            {
                RemoveOnScrollListener(scrollListener);
            }
        }

        public override bool DispatchTouchEvent(MotionEvent evt)
        {
            if (!snapEnabled)
                return base.DispatchTouchEvent(evt);

            var eventTime = DateTime.Now;
            if (scrolling && scrollState == ScrollStateDragging && eventTime - lastScrollTime < minimumScrollEventOffsetMs)
            {
                userScrolling = true;
            }
            lastScrollTime = eventTime;
            var closestView = GetChildClosestToPosition((int) evt.GetX());
            // A release that is not part of a user scroll and lands off the center child scrolls
            // that child to the center and is consumed, so the child gets no tap.
            if (!userScrolling && evt.Action == MotionEventActions.Up && closestView != GetCenterView())
            {
                ScrollToView(closestView);
                return true;
            }

            return base.DispatchTouchEvent(evt);
        }

        public override bool OnInterceptTouchEvent(MotionEvent evt)
        {
            if (!snapEnabled)
                return base.OnInterceptTouchEvent(evt);

            var closestView = GetChildClosestToPosition((int) evt.GetX());
            // Touches on any child except the center one are intercepted, so only the centered
            // child receives taps directly.
            return closestView != GetCenterView() || base.OnInterceptTouchEvent(evt);
        }

        private View GetChildClosestToPosition(int x)
        {
            if (ChildCount <= 0)
                return null;

            var width = GetChildAt(0).MeasuredWidth;

            // minDistance keeps its sign but is compared by absolute value: children at x 0, 300
            // and 600 with width 300 and x = 450 have centers 150, 450 and 750, distances -300, 0
            // and 300, so the middle one wins.
            int minDistance = int.MaxValue;
            View child = null;

            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);

                var childCenter = (int) c.GetX() + width / 2;
                var distance = childCenter - x;
                if (Math.Abs(distance) < Math.Abs(minDistance))
                {
                    minDistance = distance;
                    child = c;
                }
            }
            return child;
        }

        private View GetCenterView()
        {
            return GetChildClosestToPosition(MeasuredWidth / 2);
        }

        private void ScrollToView(View child)
        {
            // GetCenterView gives null when there are no children, and then nothing scrolls.
            if (child == null)
                return;

            StopScroll();
            var scrollDistance = GetScrollDistance(child);
            if (scrollDistance != 0)
            {
                SmoothScrollBy(scrollDistance, 0);
            }
        }

        private int GetScrollDistance(View child)
        {
            var width = GetChildAt(0).MeasuredWidth;
            var center = MeasuredWidth / 2;
            var childCenter = (int) child.GetX() + width / 2;
            // Positive means right of center: MeasuredWidth 1000, child x 600 and width 200 give
            // 700 - 500 = 200 pixels to scroll.
            return childCenter - center;
        }

        private class MyOnScrollListener : OnScrollListener
        {
            private readonly SnapRecyclerView recycler;

            public MyOnScrollListener(SnapRecyclerView recycler)
            {
                this.recycler = recycler;
            }

            public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
                base.OnScrollStateChanged(recyclerView, newState);

                // A drag that starts while not settling is a user scroll; idle snaps after such a
                // scroll and clears both flags; settling sets scrolling.
                if (newState == RecyclerView.ScrollStateDragging)
                {
                    if (!recycler.scrolling)
                    {
                        recycler.userScrolling = true;
                    }
                }
                else if (newState == RecyclerView.ScrollStateIdle)
                {
                    if (recycler.userScrolling)
                    {
                        recycler.ScrollToView(recycler.GetCenterView());
                    }
                    recycler.userScrolling = false;
                    recycler.scrolling = false;
                }
                else if (newState == RecyclerView.ScrollStateSettling)
                {
                    recycler.scrolling = true;
                }
                recycler.scrollState = newState;
            }
        }
    }
}
