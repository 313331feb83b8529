// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android.dll):
// FormsApplicationActivity, the renderer interface and Platform's renderer lookup, and the colour
// conversion, as the Android head calls them. Nothing is rendered here: the renderer that Platform
// makes for a Forms element is an empty native view that holds the element.
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        private Application application;

        /// <summary>
        /// Keeps the application the activity shows (Application.Current, which its constructor
        /// set); showing its pages is the host's.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            this.application = application;
        }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        ViewGroup ViewGroup { get; }

        void UpdateLayout();
    }

    public static class Platform
    {
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer CreateRenderer(VisualElement element)
        {
            return new ElementView(Forms.Context, element);
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            return Renderers.TryGetValue(element, out var renderer) ? renderer : null;
        }

        public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer)
        {
            Renderers.Remove(element);
            Renderers.Add(element, renderer);
        }

        private sealed class ElementView : ViewGroup, IVisualElementRenderer
        {
            public ElementView(Context context, VisualElement element)
                : base(context)
            {
                Element = element;
            }

            public VisualElement Element { get; }

            public ViewGroup ViewGroup
            {
                get { return this; }
            }

            public void UpdateLayout()
            {
            }

            protected override void OnLayout(bool changed, int l, int t, int r, int b)
            {
            }
        }
    }

    public static class ColorExtensions
    {
        /// <summary>
        /// Forms' default colour is no colour: it stays transparent here.
        /// </summary>
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            if (self.IsDefault)
            {
                return new global::Android.Graphics.Color(0, 0, 0, 0);
            }

            return new global::Android.Graphics.Color((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));
        }
    }
}
