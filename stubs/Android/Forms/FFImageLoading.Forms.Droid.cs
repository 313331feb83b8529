// Stand-in for FFImageLoading's Forms renderer on Android (Xamarin.FFImageLoading.Forms):
// CachedImageRenderer, whose Init keeps the renderer from being linked away. Nothing to keep here.
namespace FFImageLoading.Forms.Droid
{
    public static class CachedImageRenderer
    {
        public static void Init()
        {
        }
    }
}
