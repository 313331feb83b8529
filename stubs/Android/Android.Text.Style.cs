// Stand-in for Mono.Android's Android.Text.Style: the spans the Android head sets on its text
// (TypefaceSpan, ImageSpan). A span keeps what it is given; nothing is drawn here.
using Android.Content;
using Android.Graphics;

namespace Android.Text.Style
{
    public enum SpanAlign
    {
        Bottom = 0,
        Baseline = 1,
    }

    public abstract class MetricAffectingSpan : Java.Lang.Object
    {
        public abstract void UpdateDrawState(TextPaint tp);

        public abstract void UpdateMeasureState(TextPaint p);
    }

    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family)
        {
        }

        public override void UpdateDrawState(TextPaint ds)
        {
        }

        public override void UpdateMeasureState(TextPaint paint)
        {
        }
    }

    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Context context, Bitmap b)
            : this(context, b, SpanAlign.Bottom)
        {
        }

        public ImageSpan(Context context, Bitmap b, SpanAlign verticalAlignment)
        {
            Bitmap = b;
        }

        public Bitmap Bitmap { get; }
    }
}
