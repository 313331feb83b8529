using Android.Graphics.Drawables;
using EvdaLor.Controls;
using Xamarin.Forms.Platform.Android;
using ExtFrame = EvdaLor.Controls.ExtFrame;
using FFImageLoading.Extensions;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.ExtFrame), typeof(EvdaLor.Droid.Renderers.ExtFrameRenderer))]
namespace EvdaLor.Droid.Renderers {
    /// <summary>
    /// Draws the frame's rounded background from its colour and corner radius.
    /// </summary>
    internal class ExtFrameRenderer : VisualElementRenderer<ExtFrame>
    {
		/// <summary>
		/// The background is set before the base call, only when a new element is attached, and
		/// later colour or radius changes are not applied again.
		/// </summary>
		protected override void OnElementChanged(ElementChangedEventArgs<ExtFrame> e) {
			var element = e.NewElement;
			if (element == null) { base.OnElementChanged(e); return; }
		    var drawable = new GradientDrawable();
		    drawable.SetColor((int)element.BackgroundColor.ToAndroid());
		    drawable.SetCornerRadius(element.CornerRadius.DpToPixels());
		    this.SetBackgroundDrawable(drawable);
			base.OnElementChanged(e);
		}
	}
}
