/*
 * Holds a ring of same-typed child views, shows one at a time, and slides the next or previous one
 * in horizontally while the current one slides out. Each switch method starts the shared
 * animations and returns a task. The incoming animation's end handler completes that task after it
 * hides the old view and moves the index. Separately, a single overlay view can be slid in over
 * the ring and slid out again, and it is removed only when its exit animation ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Controls
{
    public class CustomViewSwitcher<T> : FrameLayout where T : View
    {
        /// <summary>
        /// Position of the visible view in views; only the animation end handlers change it.
        /// </summary>
        private int index;
        private View topView;

        private readonly List<T> views = new List<T>();
        private readonly Animation animationInForward;
        private readonly Animation animationOutForward;
        private readonly Animation animationInBackward;
        private readonly Animation animationOutBackward;
        /// <summary>
        /// Completion source of the latest switch; the end handlers take it and set it to null, so
        /// it completes at most once.
        /// </summary>
        private TaskCompletionSource<bool> tcs;

        public CustomViewSwitcher(Context context, params T[] views) : base(context)
        {
            // Incoming animations keep their end position; outgoing ones do not, and the old view
            // is made invisible when the switch ends.
            animationInForward = new TranslateAnimation(Dimension.RelativeToSelf, 1.0f, Dimension.RelativeToSelf, 0.0f,
                Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f)
            {FillAfter = true};
            animationOutForward = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, -1.0f,
                Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f);
            animationInBackward = new TranslateAnimation(Dimension.RelativeToSelf, -1.0f, Dimension.RelativeToSelf, 0.0f,
                Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f)
            {FillAfter = true};
            animationOutBackward = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 1.0f,
                Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f);

            // Only the incoming animations have end handlers, so a switch finishes when its
            // incoming view has arrived.
            animationInBackward.AnimationEnd += OnBackEnded;
            animationInForward.AnimationEnd += OnForwardEnded;

            foreach (var view in views)
            {
                AddChild(view);
            }
        }

        public void PresentTopLayerView(View view, int duration)
        {
            topView = view;

            (view as IShowAwareView)?.OnShow();

            var animIn = new TranslateAnimation(Dimension.RelativeToSelf, 1f, Dimension.RelativeToSelf, 0f,
                Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0)
            {
                FillAfter = true,
                Duration = duration
            };

            // The overlay is added last, so it draws above the ring, and it fills the frame.
            AddView(view, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            view.StartAnimation(animIn);
        }

        public void HideTopLayerView(int duration)
        {
            // The reference is cleared before animating, so a second call does nothing.
            var view = topView;
            topView = null;
            if (view == null)
                return;

            (view as IShowAwareView)?.OnHide();

            var animOut = new TranslateAnimation(Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, -1f,
                Dimension.RelativeToSelf, 0, Dimension.RelativeToSelf, 0) {Duration = duration};
            // The view leaves the layout only after it has slid out.
            animOut.AnimationEnd += (object sender, Animation.AnimationEndEventArgs args) => RemoveView(view);
            view.StartAnimation(animOut);
        }

        /// <summary>
        /// Next and Prev wrap around: with three views and index 2, Next is view 0; with index 0,
        /// Prev is view 2.
        /// </summary>
        public T Current => GetView(index);

        public T Next => GetView(index + 1);

        public T Prev => GetView(index - 1);

        public void AddChild(T view)
        {
            // The first child added is shown and the rest start invisible until a switch reveals
            // one.
            view.Visibility = views.Count == 0 ? ViewStates.Visible : ViewStates.Invisible;
            AddView(view);
            views.Add(view);
        }

        public void Foreach(Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            foreach (var view in views)
            {
                action(view);
            }
        }

        public T GetView(int viewIndex)
        {
            // Any integer is accepted because it is wrapped into range; there must be at least one
            // view, since the index is taken modulo the count.
            return views[GetNextIndex(viewIndex)];
        }

        public Task SwitchToNextAsync(long duration)
        {
            // Replaces any pending task; the next incoming-animation end completes this one.
            tcs = new TaskCompletionSource<bool>();
            
            Next.Visibility = ViewStates.Visible;
            animationInForward.Duration = duration;
            animationOutForward.Duration = duration;
            Next.StartAnimation(animationInForward);
            Current.StartAnimation(animationOutForward);

            return tcs.Task;
        }

        public Task SwitchToPrevAsync(long duration)
        {
            tcs = new TaskCompletionSource<bool>();

            Prev.Visibility = ViewStates.Visible;
            animationInBackward.Duration = duration;
            animationOutBackward.Duration = duration;
            Prev.StartAnimation(animationInBackward);
            Current.StartAnimation(animationOutBackward);

            return tcs.Task;
        }

        /// <summary>
        /// Zeroes the durations of the four shared switch animations; each switch call sets its own
        /// duration again, so later switches are not affected.
        /// </summary>
        public void AbortAnomation()
        {
            animationInForward.Duration = 0;
            animationOutForward.Duration = 0;
            animationInBackward.Duration = 0;
            animationOutBackward.Duration = 0;
        }

        /// <summary>
        /// Adds Count until index plus offset is not negative, then takes the remainder: for index
        /// 0, offset -1 and three views, index becomes 3 and (3 - 1) % 3 gives 2.
        /// </summary>
        private int GetNextIndex(int index, int offset = 0)
        {
            while (index + offset < 0)
            {
                index += views.Count;
            }
            return (index + offset) % views.Count;
        }

        private void OnForwardEnded(object sender, Animation.AnimationEndEventArgs animationEndEventArgs)
        {
            // Current still points at the old view here because index moves only on the next line;
            // swapping these steps would hide the new view.
            Current.Visibility = ViewStates.Invisible;
            index = GetNextIndex(index, 1);

            Interlocked.Exchange(ref tcs, null)?.TrySetResult(true);
        }

        private void OnBackEnded(object sender, Animation.AnimationEndEventArgs animationEndEventArgs)
        {
            Current.Visibility = ViewStates.Invisible;
            index = GetNextIndex(index, -1);

            Interlocked.Exchange(ref tcs, null)?.TrySetResult(true);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Errors from disposing children are logged, so base disposal still runs.
                foreach (var view in views)
                {
                    view.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.ToString(), "Dispose");
            }

            base.Dispose(disposing);
        }
    }
}
