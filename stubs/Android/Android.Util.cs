// Stand-in for Mono.Android's Android.Util: DisplayMetrics, ComplexUnitType and Log. There is no logcat
// here: a log line goes nowhere.
namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }

    public static class FloatMath
    {
        public static float Sqrt(float value)
        {
            return (float)System.Math.Sqrt(value);
        }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public sealed class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1;

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public static class Log
    {
        /// <summary>
        /// Writes nothing and returns 0, where Android logs to logcat and returns the number of
        /// bytes written.
        /// </summary>
        public static int Debug(string tag, string msg)
        {
            return 0;
        }

        public static int Info(string tag, string msg)
        {
            return 0;
        }

        public static int Error(string tag, string msg)
        {
            return 0;
        }
    }
}
