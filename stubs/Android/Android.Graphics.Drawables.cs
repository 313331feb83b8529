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
    }

    public class GradientDrawable : Drawable
    {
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

        public void SetColor(Color argb)
        {
            Color = argb;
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

        public void SetLayerInset(int index, int l, int t, int r, int b)
        {
            insets[index] = new[] { l, t, r, b };
        }
    }
}
