// Stand-in for Mono.Android's Android.Graphics.Drawables: the drawables the Android head builds in
// code (GradientDrawable, LayerDrawable). They keep what they are given; nothing is drawn here.
using Android.Graphics;

namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
    }

    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();

        public virtual int IntrinsicWidth
        {
            get { return -1; }
        }

        public virtual int IntrinsicHeight
        {
            get { return -1; }
        }

        public virtual bool IsStateful
        {
            get { return false; }
        }

        public virtual int Opacity
        {
            get { return 0; }
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        public virtual void SetAlpha(int alpha)
        {
        }

        public virtual void SetColorFilter(ColorFilter colorFilter)
        {
        }

        protected virtual bool OnStateChange(int[] state)
        {
            return false;
        }

        /// <summary>
        /// Empty here, while on Android this asks the drawable's callback, usually its view, to
        /// redraw it.
        /// </summary>
        public void InvalidateSelf()
        {
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Android.Graphics.Drawables.Shapes.Shape s)
        {
            Shape = s;
        }

        public Android.Graphics.Drawables.Shapes.Shape Shape { get; set; }

        public Paint Paint { get; } = new Paint();
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable()
        {
        }

        /// <summary>
        /// The orientation argument is dropped here, while Android's GradientDrawable keeps it as
        /// the gradient direction; only the colours are stored.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors)
        {
            Colors = colors;
        }

        public int[] Colors { get; private set; }

        public enum Orientation
        {
            TopBottom = 0,
            LeftRight = 6,
        }

        public ShapeType Shape { get; private set; }

        public float CornerRadius { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public Color Color { get; private set; }

        public void SetShape(ShapeType shape)
        {
            Shape = shape;
        }

        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
        }

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public void SetColor(int argb)
        {
            Color = new Color(argb);
        }
    }

    public class LayerDrawable : Drawable
    {
        private readonly Drawable[] layers;
        private readonly int[][] insets;

        public LayerDrawable(Drawable[] layers)
        {
            this.layers = layers;
            insets = new int[layers.Length][];
        }

        public int NumberOfLayers
        {
            get { return layers.Length; }
        }

        /// <summary>
        /// The four insets are stored per layer, but no layer bounds are ever computed from them,
        /// unlike Android's LayerDrawable, which offsets each layer by its insets when its bounds
        /// are set.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b)
        {
            insets[index] = new[] { l, t, r, b };
        }
    }
}
