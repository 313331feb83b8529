using System.Reflection;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    /// <summary>
    /// Calls InvalidateMeasure and InvalidateLayout through reflection because they are not
    /// publicly reachable. A null view is ignored.
    /// </summary>
    internal static class InvalidateCall
    {
        public static void InvalidateMeasure(this View view)
        {
            if (view == null)
            {
                return;
            }

            typeof(View).GetRuntimeMethod("InvalidateMeasure", new System.Type[] { }).Invoke(view, null);
        }

        public static void InvalidateLayout(this Layout view)
        {
            if (view == null)
            {
                return;
            }

            typeof(Layout).GetRuntimeMethod("InvalidateLayout", new System.Type[] { }).Invoke(view, null);
        }
    }
}
