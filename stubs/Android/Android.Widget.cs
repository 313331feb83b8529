// Stand-in for Mono.Android's Android.Widget: the layouts (FrameLayout, LinearLayout), TextView,
// EditText, ImageView, ProgressBar, ListView and its adapter, and Space, as the Android head calls
// them, and Toast. Nothing is drawn or shown here: a view keeps what it is given.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Empty, so children are never positioned, while Android places them by their gravity;
        /// LinearLayout and ListView do the same here.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity)
                : base(width, height)
            {
                Gravity = gravity;
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; set; }

        public int DividerPadding { get; set; }

        public void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight)
                : base(width, height)
            {
                Weight = weight;
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public virtual string Text { get; set; }

        public string Hint { get; set; }

        public GravityFlags Gravity { get; set; }

        public Typeface Typeface { get; set; }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        /// <summary>
        /// SetTextSize stores the number as given and ignores the unit, while Android converts sp
        /// or dip to pixels. With TextSize 14 and Density 2, LineHeight gives 28, where Android
        /// reads it from font metrics.
        /// </summary>
        public float TextSize { get; private set; }

        public int CurrentTextColor { get; private set; }

        public int LineHeight
        {
            get { return (int)Math.Round(TextSize * Resources.DisplayMetrics.Density); }
        }

        /// <summary>
        /// Counts lines split on newlines, where Android counts the laid-out lines after wrapping
        /// and gives 0 before layout.
        /// </summary>
        public int LineCount
        {
            get { return string.IsNullOrEmpty(Text) ? 0 : Text.Split('\n').Length; }
        }

        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

        public TextPaint Paint { get; } = new TextPaint();

        public PaintFlags PaintFlags { get; set; }

        public new Layout Layout { get; private set; }

        /// <summary>
        /// Never raised, even when Text is set.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
        }

        public void SetMinHeight(int minHeight)
        {
            MinimumHeight = minHeight;
        }

        public void SetHintTextColor(Color color)
        {
        }

        public void SetTextSize(Android.Util.ComplexUnitType unit, float size)
        {
            TextSize = size;
        }

        public void SetMaxLines(int maxlines)
        {
        }

        public void SetIncludeFontPadding(bool includepad)
        {
        }

        public void SetLineSpacing(float add, float mult)
        {
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return new SpannableString(Text); }
            set { Text = value?.ToString(); }
        }

        public class EditorActionEventArgs : EventArgs
        {
            public bool Handled { get; set; }

            public Android.Views.InputMethods.ImeAction ActionId { get; set; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Always null; SetImageResource and SetImageBitmap keep nothing.
        /// </summary>
        public Drawable Drawable { get; }

        public Matrix ImageMatrix { get; set; }

        public void SetImageResource(int resId)
        {
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
        }

        public void SetScaleType(ScaleType scaleType)
        {
        }

        public void SetAdjustViewBounds(bool adjustViewBounds)
        {
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            public static readonly ScaleType CenterCrop = new ScaleType();
            public static readonly ScaleType CenterInside = new ScaleType();
            public static readonly ScaleType FitCenter = new ScaleType();
            public static readonly ScaleType FitXy = new ScaleType();
            public static readonly ScaleType Matrix = new ScaleType();
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context)
            : base(context)
        {
        }

        public ProgressBar(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr)
            : base(context)
        {
        }

        public ProgressBar(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        public int Max { get; set; } = 100;

        public int Progress { get; set; }
    }

    public enum ScrollState
    {
        Idle = 0,
    }

    public abstract class AbsListView : ViewGroup
    {
        protected AbsListView(Context context)
            : base(context)
        {
        }

        public void SetOnScrollListener(IOnScrollListener l)
        {
        }

        public void SmoothScrollToPosition(int position)
        {
        }

        public void SmoothScrollToPosition(int position, int boundPosition)
        {
        }

        public void SmoothScrollToPositionFromTop(int position, int offset)
        {
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);

            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public int DividerHeight { get; set; }

        public Drawable Divider { get; set; }

        public Color CacheColorHint { get; set; }

        public IListAdapter Adapter { get; set; }

        public int FirstVisiblePosition { get; private set; }

        public int LastVisiblePosition { get; private set; } = -1;

        public int HeaderViewsCount { get; private set; }

        /// <summary>
        /// Only counts the header, and the view itself is not added, unlike Android.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable)
        {
            HeaderViewsCount++;
        }

        public void SetSelection(int position)
        {
        }

        public void SetSelectionFromTop(int position, int y)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }
    }

    public interface IListAdapter : IJavaObject
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public sealed class Space : View
    {
        public Space(Context context)
            : base(context)
        {
        }
    }

    public enum ToastLength
    {
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast();
        }

        /// <summary>
        /// Shows nothing.
        /// </summary>
        public void Show()
        {
        }
    }
}
