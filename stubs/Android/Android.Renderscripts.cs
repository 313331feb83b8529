// Stand-in for Mono.Android's Android.Renderscripts: the blur script and its allocations, as the
// Android head's shadow generator calls them. There is no RenderScript here: a blur leaves the
// bitmap as it is.
using Android.Graphics;

namespace Android.Renderscripts
{
    [System.Flags]
    public enum AllocationUsage
    {
        Script = 1,
    }

    public class RenderScript : Java.Lang.Object
    {
    }

    public class Type : Java.Lang.Object
    {
    }

    public class Allocation : Java.Lang.Object
    {
        public Type Type { get; } = new Type();

        public static Allocation CreateFromBitmap(RenderScript rs, Bitmap b, MipmapControl mips, AllocationUsage usage)
        {
            return new Allocation();
        }

        public static Allocation CreateTyped(RenderScript rs, Type type)
        {
            return new Allocation();
        }

        public void CopyTo(Bitmap b)
        {
        }

        public enum MipmapControl
        {
            MipmapNone = 0,
        }
    }

    public class ScriptIntrinsicBlur : Java.Lang.Object
    {
        public void SetRadius(float radius)
        {
        }

        public void SetInput(Allocation ain)
        {
        }

        public void ForEach(Allocation aout)
        {
        }
    }
}
