/*
 * Paints a two-colour linear gradient behind the children of a gradient content view. A
 * GradientDrawable is built from the element's colours and orientation when an element is
 * attached, and rebuilt when either colour changes; size and orientation changes only request a
 * redraw. The drawable is stretched over the canvas clip bounds and drawn just before each child,
 * and failures while building or drawing are swallowed so the children still render.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using EvdaLor.Controls;
using EvdaLor.Droid.Renderers;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(GradientContentView), typeof(GradientContentViewRenderer))]
namespace EvdaLor.Droid.Renderers
{
    class GradientContentViewRenderer: ViewRenderer<GradientContentView, Android.Views.View> 
    {
        /// <summary>
        /// Shared between the build steps and the draw step; it is replaced rather than changed,
        /// and the old instance is disposed first.
        /// </summary>
        public GradientDrawable GradientDrawable { get; set; }

        protected override void OnElementChanged(ElementChangedEventArgs<GradientContentView> e)
        {
            base.OnElementChanged(e);

            try
            {
                GradientDrawable?.Dispose();
                // Vertical maps to a top-to-bottom gradient and any other orientation to
                // left-to-right, running from the start colour to the end colour.
                GradientDrawable = new GradientDrawable(
                    (Element.Orientation == GradientOrientation.Vertical
                        ? GradientDrawable.Orientation.TopBottom
                        : GradientDrawable.Orientation.LeftRight),
                            new[] { Element.StartColor.ToAndroid().ToArgb(), Element.EndColor.ToAndroid().ToArgb() });
            } 
            catch (System.Exception) { 
                //ignore out of memory exception
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Nothing is rebuilt or redrawn until a drawable exists and an element is attached.
            if (GradientDrawable != null && Element != null)
            {
                if (e.PropertyName == GradientContentView.StartColorProperty.PropertyName ||
                    e.PropertyName == GradientContentView.EndColorProperty.PropertyName)
                {
                    try
                    {
                        GradientDrawable?.Dispose();
                        GradientDrawable = new GradientDrawable(
                            (Element.Orientation == GradientOrientation.Vertical
                                ? GradientDrawable.Orientation.TopBottom
                                : GradientDrawable.Orientation.LeftRight),
                            new[] { Element.StartColor.ToAndroid().ToArgb(), Element.EndColor.ToAndroid().ToArgb() });
                    }
                    catch (System.Exception) {
                        //ignore out of memory exception
                    }
                    // Invalidate makes the view redraw, so DrawChild paints the new colours.
                    Invalidate();
                }
                if (e.PropertyName == GradientContentView.WidthProperty.PropertyName ||
                    e.PropertyName == GradientContentView.HeightProperty.PropertyName ||
                    e.PropertyName == GradientContentView.OrientationProperty.PropertyName)
                {
                    Invalidate();
                }
            }
        }

        protected override bool DrawChild(Canvas canvas, Android.Views.View child, long drawingTime)
        {
            try
            {
                // The bounds are reset on every draw so the gradient covers the current clip area,
                // whatever the view's size.
                GradientDrawable.Bounds = canvas.ClipBounds;
                GradientDrawable.Draw(canvas);
            } 
            catch(System.Exception)
            {
                //ignore out of memory exception
            }

            return base.DrawChild(canvas, child, drawingTime);
        }
    }
}
