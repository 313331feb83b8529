using System;
using EvdaLor.Droid.Controls;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Work;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Image loads through FFImageLoading's ImageService, into the app's image views.
    /// </summary>
    static class FFImageLoadingExtensions
    {
        /// <summary>
        /// A load of the image at the url, or of the image bundled with the app by a name without a
        /// scheme. A kept image stays in the memory cache too (badges, icons, skins, shown again and
        /// again); others are cached on disk only. A positive delay starts the load that many
        /// milliseconds later.
        /// </summary>
        public static TaskParameter LoadImage(this string url, bool keepInMemory = false, int delayMs = 0)
        {
            return (url?.Contains("://") == false ? ImageService.Instance.LoadCompiledResource(url) : ImageService.Instance.LoadUrl(url))
                .WithCache(keepInMemory ? CacheType.All : CacheType.Disk)
                .Delay(Math.Max(0, delayMs));
        }

        public static void BeginLoadInto(this TaskParameter parameter, MyImageViewAsync view)
        {
            view.Load(parameter);
        }

        public static void BeginLoadInto(this string url, MyImageViewAsync view, bool keepInMemory = false)
        {
            url.LoadImage(keepInMemory).BeginLoadInto(view);
        }
    }
}
