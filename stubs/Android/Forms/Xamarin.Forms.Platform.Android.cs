// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android.dll):
// FormsApplicationActivity, the renderer interface and Platform's renderer lookup, the renderer
// bases (VisualElementRenderer, ViewRenderer and the label, entry, editor, date picker, image, box
// and view cell renderers), PlatformEffect and the colour conversion, as the Android head calls
// them. Nothing is rendered here: the renderer that Platform makes for a Forms element is an empty
// native view that holds the element; a renderer keeps its element and the native control it is
// given, and hears the element's property changes.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;
using Android.Widget;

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
            // The view is not passed to SetRenderer, so GetRenderer still gives null (or an
            // earlier renderer) for this element; in Xamarin.Forms, creating a renderer sets its
            // element, which registers it.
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

    public static class ContextExtensions
    {
        public static double FromPixels(this Context self, double pixels)
        {
            return pixels / self.Resources.DisplayMetrics.Density;
        }

        public static float ToPixels(this Context self, double dp)
        {
            return (float)(dp * self.Resources.DisplayMetrics.Density);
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

    public class ElementChangedEventArgs<TElement> : EventArgs
        where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class VisualElementRenderer<TElement> : FrameLayout, IVisualElementRenderer
        where TElement : VisualElement
    {
        protected VisualElementRenderer()
            : base(Forms.Context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element
        {
            get { return Element; }
        }

        public ViewGroup ViewGroup
        {
            get { return this; }
        }

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            }

            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
                Platform.SetRenderer(element, this);
            }

            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        public void UpdateLayout()
        {
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View
        where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
            {
                RemoveView(Control);
            }

            Control = control;
            AddView(control);
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new TextView(Context));
            }

            if (e.NewElement != null)
            {
                // The text is copied only when the element is set, and OnElementPropertyChanged is
                // not overridden, so later changes to Label.Text never reach the TextView;
                // Xamarin.Forms' LabelRenderer follows those changes.
                Control.Text = e.NewElement.Text;
            }
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            if (Control == null && e.NewElement != null)
            {
                // The EditText is left empty in this stub: the entry's text, placeholder and other
                // properties are not copied to it, unlike Xamarin.Forms' EntryRenderer.
                SetNativeControl(new EditText(Context));
            }
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new EditText(Context));
            }
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new EditText(Context));
            }
        }
    }

    public class ImageRenderer : ViewRenderer<Image, ImageView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            if (Control == null && e.NewElement != null)
            {
                SetNativeControl(new ImageView(Context));
            }
        }
    }

    public class BoxRenderer : VisualElementRenderer<BoxView>
    {
    }

    public class CellRenderer
    {
        protected virtual global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, Context context)
        {
            // Always null in this stub; Xamarin.Forms' base CellRenderer builds a native view for
            // the cell.
            return null;
        }
    }

    public class ViewCellRenderer : CellRenderer
    {
    }

    public abstract class PlatformEffect : PlatformEffect<ViewGroup, global::Android.Views.View>
    {
    }
}
