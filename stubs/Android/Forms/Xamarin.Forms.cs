// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android.dll): Forms, which
// Android's Forms.Init starts, and ExportRendererAttribute, which names the renderer of an element. Here it keeps the activity as Forms' context; Forms' platform services
// (Device.PlatformServices, Device.Info) are the host's to set, as the Android platform sets them on
// a phone.
using Android.Content;
using Android.OS;
using System;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            IsInitialized = true;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target)
            : base(handler, target)
        {
        }
    }
}
