// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): the loader's Configuration.
namespace FFImageLoading.Config
{
    public class Configuration
    {
        public FFImageLoading.Helpers.IMiniLogger Logger { get; set; }

        public int HttpHeadersTimeout { get; set; }

        public int DelayInMs { get; set; }
    }
}
