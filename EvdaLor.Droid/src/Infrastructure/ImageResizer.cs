using System.IO;
using Android.Graphics;
using EvdaLor.Utils;
using Plugin.Media.Abstractions;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Scales a picture to exactly the given size (the aspect ratio is not kept) and encodes it as
    /// JPEG. Registered with Forms' dependency service, so it needs a parameterless constructor.
    /// </summary>
    class ImageResizer : IImageResizer
    {
        private const int JpegQuality = 90;

        public byte[] Resize(MediaFile file, int width, int height)
        {
            using (var stream = file.GetStream())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return Resize(memory.ToArray(), width, height);
            }
        }

        /// <summary>
        /// No bytes, or bytes that are no picture, come back as null.
        /// </summary>
        public byte[] Resize(byte[] array, int width, int height)
        {
            if (array == null)
            {
                return null;
            }

            using (var original = BitmapFactory.DecodeByteArray(array, 0, array.Length))
            {
                if (original == null)
                {
                    return null;
                }

                using (var resized = Bitmap.CreateScaledBitmap(original, width, height, true))
                using (var memory = new MemoryStream())
                {
                    resized.Compress(Bitmap.CompressFormat.Jpeg, JpegQuality, memory);
                    original.Recycle();
                    resized.Recycle();
                    return memory.ToArray();
                }
            }
        }
    }
}
