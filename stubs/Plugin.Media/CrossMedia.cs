// Stand-in for Xam.Plugin.Media's photo picker, a device: PickPhotoAsync returns the file that the
// setting EVDALOR_PICK_PHOTO names, or null (the user cancelled) without one.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }

    public interface IMedia
    {
        Task<MediaFile> PickPhotoAsync();
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private class PhotoPicker : IMedia
        {
            public Task<MediaFile> PickPhotoAsync()
            {
                var path = Environment.GetEnvironmentVariable("EVDALOR_PICK_PHOTO");
                return Task.FromResult(string.IsNullOrEmpty(path) || !File.Exists(path) ? null : new MediaFile(path));
            }
        }

        public static IMedia Current { get; } = new PhotoPicker();
    }
}
