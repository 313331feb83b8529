/*
 * Caches the result of drawing a sequence of overlay images onto a background and rebuilds it only
 * when the background or any overlay differs from the previous call. lastUsedImages records the
 * overlays in order with the background in its last slot. Its length also tells whether
 * lastEffectiveImage was drawn here or is simply the background's native image, and that decides
 * whether it may be passed to the disposer.
 */
using System;
using System.Runtime.CompilerServices;

namespace EvdaLor.Models.Reader
{
    public class CompositImage<T> : IDisposable
    {
        private readonly Action<T> disposer;
        private IImage<T>[] lastUsedImages;
        private T lastEffectiveImage;

        public CompositImage(Action<T> disposer)
        {
            this.disposer = disposer;
            lastUsedImages = new IImage<T>[0];
        }

        public T GetEffectiveImage(IImageCanvas<T> canvas, IImage<T> backgroundImage, params IImage<T>[] images)
        {
            bool needRedraw = CheckNeedRedraw(backgroundImage, images);
            if (!needRedraw)
            {
                return lastEffectiveImage;
            }

            // A length above one means the old result came from a canvas; with no overlays the
            // result was the background itself, which is not disposed here.
            if (lastEffectiveImage != null && lastUsedImages.Length > 1)
            {
                disposer(lastEffectiveImage);
            }

            lastUsedImages = new IImage<T>[images.Length + 1];
            lastUsedImages[images.Length] = backgroundImage;
            if (images.Length == 0)
            {
                // With no overlays the background's own image is the result and no canvas drawing
                // takes place.
                return lastEffectiveImage = backgroundImage.NativeImage;
            }
            using (canvas)
            {
                canvas.Initialize(backgroundImage.NativeImage);
                for (int i = 0; i < images.Length; i++)
                {
                    var image = images[i];
                    lastUsedImages[i] = image;
                    canvas.DrawImage(image);
                }
                canvas.EndDraw();
                return lastEffectiveImage = canvas.GetImage();
            }
        }

        public void Dispose()
        {
            if (lastEffectiveImage != null && lastUsedImages.Length > 1)
            {
                disposer(lastEffectiveImage);
            }
        }

        private bool CheckNeedRedraw(IImage<T> backgroundImage, IImage<T>[] images)
        {
            // Images are compared with Equals slot by slot; dropping one of three overlays changes
            // the expected length from 4 to 3, which alone triggers a redraw.
            if (lastEffectiveImage == null ||
                lastUsedImages.Length != images.Length + 1 ||
                !lastUsedImages[images.Length].Equals(backgroundImage))
            {
                return true;
            }
            for (int i = 0; i < images.Length; i++)
            {
                if (!lastUsedImages[i].Equals(images[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
