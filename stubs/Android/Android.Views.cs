// Stand-in for Mono.Android's Android.Views: View and ViewGroup (with their layout params and
// measure specs), Window and its flags, the window manager and Display, LayoutInflater and
// GravityFlags, as the bindings and the Android head call them. Nothing is drawn here; a view
// measures to what its measure specs offer, and a posted action runs on the caller's
// synchronization context (the host's main loop), or the thread pool without one.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    [Flags]
    public enum GravityFlags
    {
        Fill = 119,
    }

    public enum SoftInput
    {
        AdjustResize = 16,
    }

    public enum WindowFeatures
    {
        ActionBar = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 1024,
        Secure = 8192,
        HardwareAccelerated = 16777216,
    }

    public class View : Java.Lang.Object
    {
        private const int MeasuredSizeMask = 0x00ffffff;

        protected View()
        {
        }

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public ViewGroup Parent { get; internal set; }

        public IBinder WindowToken
        {
            get { return null; }
        }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            OnLayout(true, l, t, r, b);
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// The measured size keeps the low 24 bits, as on Android (the high ones carry state).
        /// </summary>
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth & MeasuredSizeMask;
            MeasuredHeight = measuredHeight & MeasuredSizeMask;
        }

        public static int GetDefaultSize(int size, int measureSpec)
        {
            return MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        }

        public virtual void SetBackgroundResource(int resid)
        {
        }

        public bool Post(Action action)
        {
            return PostDelayed(action, 0);
        }

        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis)
        {
            return PostDelayed(action.Run, delayMillis);
        }

        private static bool PostDelayed(Action action, long delayMillis)
        {
            var context = SynchronizationContext.Current;
            Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ =>
            {
                if (context != null)
                {
                    context.Post(state => action(), null);
                }
                else
                {
                    action();
                }
            });
            return true;
        }

        public static class MeasureSpec
        {
            private const int ModeMask = unchecked((int)0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & ~ModeMask) | ((int)mode & ModeMask);
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & ~ModeMask;
            }

            public static MeasureSpecMode GetMode(int measureSpec)
            {
                return (MeasureSpecMode)(measureSpec & ModeMask);
            }
        }
    }

    public abstract class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        protected ViewGroup(Context context)
            : base(context)
        {
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public View FocusedChild
        {
            get { return null; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public virtual void AddView(View child)
        {
            AddView(child, child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent));
        }

        public virtual void AddView(View child, LayoutParams @params)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child), "Cannot add a null child view to a ViewGroup");
            }

            child.LayoutParameters = @params;
            child.Parent = this;
            children.Add(child);
        }

        public virtual void RemoveView(View view)
        {
            if (view != null && children.Remove(view))
            {
                view.Parent = null;
            }
        }

        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public float HorizontalMargin { get; set; }

        public GravityFlags Gravity { get; set; }
    }

    public class Window : Java.Lang.Object
    {
        private readonly HashSet<WindowFeatures> features = new HashSet<WindowFeatures>();

        internal Window()
        {
        }

        public WindowManagerFlags Flags { get; private set; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public bool RequestFeature(WindowFeatures featureId)
        {
            return features.Add(featureId);
        }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }

        public void AddFlags(WindowManagerFlags flags)
        {
            SetFlags(flags, flags);
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            SetFlags(0, flags);
        }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    /// <summary>
    /// The device's display: the size of Resources.System.DisplayMetrics, all of it usable (there
    /// are no system bars here).
    /// </summary>
    public sealed class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public int Width
        {
            get { return Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels; }
        }

        public int Height
        {
            get { return Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels; }
        }

        public void GetSize(Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }

        public void GetRealSize(Point outSize)
        {
            GetSize(outSize);
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
    }
}
