// Stand-in for Mono.Android's Android.Graphics.Drawables.Shapes: the shapes a ShapeDrawable draws,
// as the Android head builds them. Nothing is drawn here.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
    }
}
