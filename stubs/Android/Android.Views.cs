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
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        FillHorizontal = 7,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Center = 17,
        Fill = 119,
        ClipVertical = 128,
        BottomRight = 85,
        Start = 8388611,
        End = 8388613,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum LayoutDirection
    {
        Ltr = 0,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; set; }

        public float RawX { get; set; }

        public float RawY { get; set; }

        public float GetX()
        {
            return RawX;
        }

        public float GetY()
        {
            return RawY;
        }

        /// <summary>
        /// Returns RawX for any pointer, where Android gives that pointer's X relative to the view
        /// and keeps RawX as the screen coordinate; GetY does the same with RawY.
        /// </summary>
        public float GetX(int pointerIndex)
        {
            return RawX;
        }

        public float GetY(int pointerIndex)
        {
            return RawY;
        }
    }

    public class GestureDetector : Java.Lang.Object
    {
        public GestureDetector(IOnGestureListener listener)
        {
        }

        /// <summary>
        /// Always false and never calls the listener, while Android turns the event stream into
        /// gesture callbacks; ScaleGestureDetector below behaves the same, so ScaleFactor stays 1.
        /// </summary>
        public bool OnTouchEvent(MotionEvent ev)
        {
            return false;
        }

        public interface IOnGestureListener : IJavaObject
        {
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDoubleTap(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnSingleTapConfirmed(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                return false;
            }

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                return false;
            }
        }
    }

    public class ScaleGestureDetector : Java.Lang.Object
    {
        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
        {
        }

        public bool IsInProgress { get; private set; }

        public float ScaleFactor { get; private set; } = 1;

        public float FocusX { get; private set; }

        public float FocusY { get; private set; }

        public bool OnTouchEvent(MotionEvent ev)
        {
            return false;
        }

        public interface IOnScaleGestureListener : IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);

            bool OnScaleBegin(ScaleGestureDetector detector);

            void OnScaleEnd(ScaleGestureDetector detector);
        }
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
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            int oldw = Width, oldh = Height;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (oldw != Width || oldh != Height)
            {
                OnSizeChanged(Width, Height, oldw, oldh);
            }

            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Passes 0 as the size for an unspecified spec, where Android uses the suggested
            // minimum from MinimumWidth/MinimumHeight and the background. So an Unspecified spec
            // measures 0 here even with a minimum set.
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
            BackgroundResource = resid;
        }

        internal int BackgroundResource { get; private set; }

        public int Id { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public float Alpha { get; set; } = 1;

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool HorizontalScrollBarEnabled { get; set; }

        public bool VerticalScrollBarEnabled { get; set; }

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public Android.Graphics.Drawables.Drawable Background { get; set; }

        public Android.Content.Res.Resources Resources
        {
            get { return Context?.Resources ?? Android.Content.Res.Resources.System; }
        }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width
        {
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int MinimumWidth { get; set; }

        public int MinimumHeight { get; set; }

        public float Rotation { get; set; }

        public float PivotX { get; set; }

        public bool SoundEffectsEnabled { get; set; } = true;

        public Matrix Matrix { get; } = new Matrix();

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public float GetX()
        {
            return Left + TranslationX;
        }

        public void ForceLayout()
        {
        }

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetBackgroundColor(Color color)
        {
            Background = new Android.Graphics.Drawables.ColorDrawable(color);
        }

        public void SetBackground(Android.Graphics.Drawables.Drawable background)
        {
            Background = background;
        }

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background)
        {
            Background = background;
        }

        public void SetMinimumWidth(int minWidth)
        {
            MinimumWidth = minWidth;
        }

        public void SetMinimumHeight(int minHeight)
        {
            MinimumHeight = minHeight;
        }

        /// <summary>
        /// Each call adds one more handler, so earlier listeners keep firing, while Android
        /// replaces the previous listener. Nothing in this stub raises Click. SetOnTouchListener
        /// below also adds handlers in the same way.
        /// </summary>
        public void SetOnClickListener(IOnClickListener l)
        {
            Click += (sender, e) => l.OnClick(this);
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            Touch += (sender, e) => e.Handled = l.OnTouch(this, e.Event);
        }

        public virtual void Invalidate()
        {
        }

        public void PostInvalidate()
        {
        }

        /// <summary>
        /// Empty, so nothing here schedules a layout pass as Android does; Layout must be called
        /// directly.
        /// </summary>
        public virtual void RequestLayout()
        {
        }

        /// <summary>
        /// Raises FocusChange with false on every call, even when the view had no focus, whereas
        /// Android notifies only a view that was focused.
        /// </summary>
        public virtual void ClearFocus()
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            // Hands the animation to its Run at once, while Android attaches it and starts it on
            // the next drawing pass.
            animation.Run();
        }

        /// <summary>
        /// Uses only this view's own Left and Top, while Android adds the parents' offsets and the
        /// translations.
        /// </summary>
        public void GetLocationOnScreen(int[] location)
        {
            location[0] = Left;
            location[1] = Top;
        }

        public void GetLocationInWindow(int[] location)
        {
            GetLocationOnScreen(location);
        }

        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            outRect.Set(0, 0, Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels, Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels);
        }

        public int[] GetDrawableState()
        {
            return new int[0];
        }

        /// <summary>
        /// Calls only OnDraw, while Android also draws the background and dispatches drawing to
        /// children.
        /// </summary>
        public virtual void Draw(Canvas canvas)
        {
            OnDraw(canvas);
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>
        /// A touch listener's result is returned as is and OnTouchEvent is skipped even when it
        /// returns false, while Android falls through to OnTouchEvent when the listener returns
        /// false or the view is disabled.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var args = new TouchEventArgs(true, e);
            if (Touch != null)
            {
                Touch(this, args);
                return args.Handled;
            }

            return OnTouchEvent(e);
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public bool Post(Action action)
        {
            return Schedule(action, 0);
        }

        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis)
        {
            return Schedule(action.Run, delayMillis);
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            return Schedule(action, delayMillis);
        }

        /// <summary>
        /// Always returns true and never uses the view's attachment, while Android posts to the
        /// view's UI thread handler.
        /// </summary>
        internal static bool Schedule(Action action, long delayMillis)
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

        /// <summary>
        /// Always null here, as nothing in this stub tracks focus among children.
        /// </summary>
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

        /// <summary>
        /// A child that already has a parent is added again and re-parented, while Android throws
        /// IllegalStateException.
        /// </summary>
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

        public void AddView(View child, int index)
        {
            AddView(child);
            children.Remove(child);
            children.Insert(index < 0 ? children.Count : index, child);
        }

        public void AddView(View child, int width, int height)
        {
            AddView(child, new LayoutParams(width, height));
        }

        public void AddView(View child, int index, LayoutParams @params)
        {
            AddView(child, @params);
            children.Remove(child);
            children.Insert(index < 0 ? children.Count : index, child);
        }

        /// <summary>
        /// Passes the parent's specs on unchanged, while Android derives each child spec from the
        /// child's LayoutParams and the parent's padding.
        /// </summary>
        protected void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
        {
            child.Measure(parentWidthMeasureSpec, parentHeightMeasureSpec);
        }

        public void RemoveViewAt(int index)
        {
            RemoveView(GetChildAt(index));
        }

        public void RemoveAllViews()
        {
            while (children.Count > 0)
            {
                RemoveView(children[0]);
            }
        }

        public void SetClipChildren(bool clipChildren)
        {
        }

        public void SetClipToPadding(bool clipToPadding)
        {
        }

        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            child.Draw(canvas);
            return true;
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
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

            public const int FillParent = -1;

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }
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

        public View DecorView { get; } = new View(Android.App.Application.Context);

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

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        internal ViewTreeObserver()
        {
        }

        /// <summary>
        /// Never raised in this stub.
        /// </summary>
        public event EventHandler GlobalLayout;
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

        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            outMetrics.Density = metrics.Density;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
    }
}
