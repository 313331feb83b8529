/*
 * Draws a rounded box as a native shape view through an adapter that exposes the element's shape,
 * corner radius, border width and colours as shape properties. Only a colour change triggers a
 * redraw.
 */
using System.ComponentModel;
using Android.Content;
using EvdaLor.Controls;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RoundedBoxView), typeof (RoundedBoxViewRenderer))]
namespace EvdaLor.Droid.Renderers
{
    public class RoundedBoxViewRenderer : ViewRenderer<RoundedBoxView, Android.Views.View>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<RoundedBoxView> e)
        {
            base.OnElementChanged(e);
            // A native control is created for each new element, so it always reads the current
            // element.
            if (e.NewElement == null)
            {
                return;
            }

            SetNativeControl(new ShapeView(new BoxToShapeAdapter(e.NewElement), Context));
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if(e.PropertyName == BoxView.ColorProperty.PropertyName)
            {
                Control.Invalidate();
            }
        }

        private class BoxToShapeAdapter : IShape
        {
            private readonly RoundedBoxView boxView;

            /// <summary>
            /// No indicator and no padding: these parts of the shape interface are fixed at zero
            /// for boxes.
            /// </summary>
            public float IndicatorPercentage { get; } = 0;
            public Thickness Padding { get; } = new Thickness(0,0,0,0);

            public BoxToShapeAdapter(RoundedBoxView boxView)
            {
                this.boxView = boxView;
            }

            /// <summary>
            /// Each property reads the element on every access, so a redraw picks up the current
            /// values; only the top-left corner radius is passed on.
            /// </summary>
            public ShapeType ShapeType => boxView.IsCircle ? ShapeType.Circle : ShapeType.Box;
            public float CornerRadius => (float)boxView.CornerRadius.TopLeft;
            public float StrokeWidth => boxView.BorderThickness ;
            public Color StrokeColor => boxView.BorderColor;
            public Color Color => boxView.Color;
        }
    }
}
