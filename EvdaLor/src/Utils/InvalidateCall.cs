/*
 * Lets outside code make a View re-measure or a Layout re-lay-out by finding, through reflection,
 * the parameterless instance InvalidateMeasure or InvalidateLayout on the Xamarin.Forms type and
 * invoking it; a null view does nothing.
 */
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    internal static class InvalidateCall
    {
        public static void InvalidateMeasure(this View view)
        {
            if (view == null)
            {
                return;
            }

            // First throws if no method matches; the search is repeated on every call.
            typeof(View).GetRuntimeMethods().First(m => m.Name == "InvalidateMeasure" && !m.IsStatic && m.GetParameters().Length == 0).Invoke(view, null);
        }

        public static void InvalidateLayout(this Layout view)
        {
            if (view == null)
            {
                return;
            }

            typeof(Layout).GetRuntimeMethods().First(m => m.Name == "InvalidateLayout" && !m.IsStatic && m.GetParameters().Length == 0).Invoke(view, null);
        }
    }
}
