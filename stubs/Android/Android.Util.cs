// Stand-in for Mono.Android's Android.Util: DisplayMetrics and Log. There is no logcat here: a log
// line goes nowhere.
namespace Android.Util
{
    public sealed class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1;

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public static class Log
    {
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
