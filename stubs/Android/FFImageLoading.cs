// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): ImageService, the image
// loader, which here keeps the configuration it is given and loads nothing.
namespace FFImageLoading
{
    public sealed class ImageService
    {
        private ImageService()
        {
        }

        public static ImageService Instance { get; } = new ImageService();

        public FFImageLoading.Config.Configuration Config { get; private set; }

        public void Initialize(FFImageLoading.Config.Configuration configuration)
        {
            Config = configuration;
        }
    }
}
