// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): ImageService, the image
// loader, which here keeps the configuration it is given, and the loads into image views. There is
// no loader here: a load ends in error (an Exception naming the path) and then finishes.
using System;
using FFImageLoading.Views;
using FFImageLoading.Work;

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

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(url, ImageSource.Url);
        }

        public TaskParameter LoadCompiledResource(string resourceName)
        {
            return new TaskParameter(resourceName, ImageSource.CompiledResource);
        }
    }

    public static class TaskParameterExtensions
    {
        public static IScheduledWork Into(this TaskParameter parameters, ImageViewAsync imageView)
        {
            var work = new ScheduledWork();
            parameters.OnError?.Invoke(new Exception("Can't load " + parameters.Path));
            parameters.OnFinish?.Invoke(work);
            return work;
        }

        private sealed class ScheduledWork : IScheduledWork
        {
            public bool IsCancelled { get; private set; }

            public void Cancel()
            {
                IsCancelled = true;
            }
        }
    }
}
