/*
 * Shows an image file in a native crop view and lets shared code read back the cropped result.
 * When an element is attached, the renderer creates the CropImageView once, gives the element a
 * GetImage delegate that returns the native view's bytes, and loads the element's File. Each later
 * change of File loads the new image.
 */
using System.ComponentModel;
using System.IO;
using Android.Graphics;
using EvdaLor.Controls;
using EvdaLor.Droid.Controls;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.ImageCropView), typeof(EvdaLor.Droid.Renderers.CropImageRenderer))]
namespace EvdaLor.Droid.Renderers {
	internal class CropImageRenderer : ViewRenderer<ImageCropView, CropImageView> {
		protected override void OnElementChanged(ElementChangedEventArgs<ImageCropView> e) {
			base.OnElementChanged(e);
			if (Control == null) {
				SetNativeControl(new CropImageView(Context));
			}
			if (e.NewElement != null) {
				e.NewElement.GetImage = GetImage;
				LoadImage(e.NewElement);
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == ImageCropView.FileProperty.PropertyName) {
				LoadImage((ImageCropView) sender);
			}
		}

		private byte[] GetImage() => Control?.GetImageAsArray();

		private void LoadImage(ImageCropView formsView) {
			var bitmap = GetFromFile(formsView.File);
			// A null file, or a stream that BitmapFactory cannot decode, gives null here, and the
			// image already shown stays in place.
			if (bitmap == null) return;
			Control?.SetImage(bitmap);
		}

		private Bitmap GetFromFile(Plugin.Media.Abstractions.MediaFile file) {
			if (file == null ) return null;
			using (var stream = file.GetStream()) {
				return BitmapFactory.DecodeStream(stream);
			}
		}
	}
}
