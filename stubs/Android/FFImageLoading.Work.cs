// Stand-in for FFImageLoading's Android part (Xamarin.FFImageLoading): TaskParameter, the fluent
// description of an image load, and what a load reports (IScheduledWork, ImageInformation,
// LoadingResult), as the Android head calls them. A parameter keeps what it is given.
using System;
using FFImageLoading.Cache;

namespace FFImageLoading.Work
{
    public enum ImageSource
    {
        Url = 1,
        CompiledResource = 3,
    }

    public enum LoadingPriority
    {
        Normal = 0,
        High = 5,
        Highest = 10,
    }

    public enum LoadingResult
    {
        MemoryCache = 0,
    }

    public interface ITransformation
    {
    }

    public class ImageInformation
    {
    }

    public interface IScheduledWork
    {
        bool IsCancelled { get; }

        void Cancel();
    }

    public class TaskParameter
    {
        internal TaskParameter(string path, ImageSource source)
        {
            Path = path;
            Source = source;
        }

        public string Path { get; }

        public ImageSource Source { get; }

        public int DelayInMs { get; private set; }

        public int DownSampleWidth { get; private set; }

        public int DownSampleHeight { get; private set; }

        public LoadingPriority Priority { get; private set; }

        public CacheType? CacheType { get; private set; }

        internal Action<ImageInformation, LoadingResult> OnSuccess { get; private set; }

        internal Action<Exception> OnError { get; private set; }

        internal Action<IScheduledWork> OnFinish { get; private set; }

        public TaskParameter Delay(int milliseconds)
        {
            DelayInMs = milliseconds;
            return this;
        }

        public TaskParameter DownSample(int width = 0, int height = 0)
        {
            DownSampleWidth = width;
            DownSampleHeight = height;
            return this;
        }

        public TaskParameter WithPriority(LoadingPriority priority)
        {
            Priority = priority;
            return this;
        }

        public TaskParameter WithCache(CacheType cacheType)
        {
            CacheType = cacheType;
            return this;
        }

        public TaskParameter FadeAnimation(bool enabled)
        {
            // The flag is ignored in this stub, while FFImageLoading's TaskParameter keeps whether
            // to fade the image in.
            return this;
        }

        public TaskParameter Transform(ITransformation transformation)
        {
            // The transformation is dropped in this stub, while FFImageLoading adds it to the
            // transformations applied to the loaded image.
            return this;
        }

        public TaskParameter TransformPlaceholders(bool enabled)
        {
            return this;
        }

        public TaskParameter ErrorPlaceholder(string path, ImageSource source)
        {
            // The placeholder path and source are ignored in this stub, while FFImageLoading keeps
            // them to show when the load fails.
            return this;
        }

        public TaskParameter LoadingPlaceholder(string path, ImageSource source)
        {
            return this;
        }

        public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
        {
            OnSuccess = action;
            return this;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            OnError = action;
            return this;
        }

        public TaskParameter Finish(Action<IScheduledWork> action)
        {
            OnFinish = action;
            return this;
        }
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Disk = 1,
        All = 2,
    }
}
