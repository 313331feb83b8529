using System.IO;
using EvdaLor.ViewModels.Profile;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// Shows the picked photo (File) and hands its owner a GetImage delegate that returns the image
	/// bytes. The delegate flows to the source by default (OneWayToSource); here it returns the
	/// whole photo, and a platform renderer that crops replaces it with its own.
	/// </summary>
	public class ImageCropView : ContentView
	{
		public static readonly BindableProperty FileProperty =
			BindableProperty.Create(nameof(File), typeof(MediaFile), typeof(ImageCropView), null,
				propertyChanged: (b, o, n) => ((ImageCropView) b).UpdateImage());

		public static readonly BindableProperty GetImageProperty =
			BindableProperty.Create(nameof(GetImage), typeof(GetImageDelegate), typeof(ImageCropView), null, BindingMode.OneWayToSource);

		private readonly Image image = new Image { Aspect = Aspect.AspectFit };

		public ImageCropView()
		{
			Padding = 0;
			Content = image;
			GetImage = ReadFile;
		}

		public MediaFile File
		{
			get { return (MediaFile) GetValue(FileProperty); }
			set { SetValue(FileProperty, value); }
		}

		public GetImageDelegate GetImage
		{
			get { return (GetImageDelegate) GetValue(GetImageProperty); }
			set { SetValue(GetImageProperty, value); }
		}

		private void UpdateImage()
		{
			var file = File;
			image.Source = file == null ? null : ImageSource.FromStream(() => file.GetStream());
		}

		private byte[] ReadFile()
		{
			var file = File;
			if (file == null)
			{
				return null;
			}
			using (var stream = file.GetStream())
			using (var memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				return memory.ToArray();
			}
		}
	}
}
