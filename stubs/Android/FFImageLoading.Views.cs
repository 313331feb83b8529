// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): ImageViewAsync, the image view
// the loader fills.
using Android.Content;

namespace FFImageLoading.Views
{
    public class ImageViewAsync : Android.Widget.ImageView
    {
        public ImageViewAsync(Context context)
            : base(context)
        {
        }
    }
}
