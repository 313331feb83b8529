/*
 * Keeps a Forms MySwitch element and the native MySwitch of the same name in step. The element's
 * IsChecked is pushed to the native view on attach and on each IsChecked change, and the native
 * CheckedChanged event writes back to the element. The native view is built once, sized from the
 * element's WidthRequest in pixels, and Dispose removes its handler.
 */
using System;
using System.ComponentModel;
using EvdaLor.Controls;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.MySwitch), typeof(EvdaLor.Droid.Renderers.SwitchRenderer))]
namespace EvdaLor.Droid.Renderers
{
    class SwitchRenderer: ViewRenderer<MySwitch, EvdaLor.Droid.Controls.MySwitch>
    {
        protected override void Dispose(bool disposing) {
            if (disposing && Control != null) {
                Control.CheckedChanged -= OnCheckedChanged;
            }
            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MySwitch> e) {
            base.OnElementChanged(e);
            if (e.NewElement != null) {
                if (Control == null) {    
                    var mySwitch = new EvdaLor.Droid.Controls.MySwitch(Context, ((double) e.NewElement.WidthRequest).ToPixels());
                    SetNativeControl(mySwitch);
                    mySwitch.CheckedChanged += OnCheckedChanged;
                }
                Control.IsChecked = e.NewElement.IsChecked;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any exception while syncing is caught and ignored; property names other than
            // IsChecked go to the base renderer.
            try {                
                if (e.PropertyName == MySwitch.IsCheckedProperty.PropertyName) {
                    Control.IsChecked = Element.IsChecked;
                } else {               
                    base.OnElementPropertyChanged(sender, e);
                }
            } catch (Exception ) {
            }
        }
		
		private void OnCheckedChanged(object sender, bool isChecked) {
			try {
				Element.IsChecked = isChecked;
			} catch (Exception ) {
			}
		}
    }
}
