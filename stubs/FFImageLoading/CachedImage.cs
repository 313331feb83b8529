// Stand-in for FFImageLoading.Forms' CachedImage: a plain Xamarin.Forms Image; images are not
// cached or downsampled here.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// Downsample values are only stored, never read; FFImageLoading itself resizes decoded images
    /// by them.
    /// </summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty DownsampleWidthProperty =
            BindableProperty.Create(nameof(DownsampleWidth), typeof(double), typeof(CachedImage), 0.0);

        public bool DownsampleToViewSize
        {
            get { return (bool)GetValue(DownsampleToViewSizeProperty); }
            set { SetValue(DownsampleToViewSizeProperty, value); }
        }

        public double DownsampleWidth
        {
            get { return (double)GetValue(DownsampleWidthProperty); }
            set { SetValue(DownsampleWidthProperty, value); }
        }
    }
}
