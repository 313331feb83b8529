/*
 * Holds one comic page image plus its hidden-object overlays and produces the picture to show,
 * reusing a cached composite until the set of still-unfound objects changes. Each GetImage call
 * filters the overlays by NeedDraw and hands them to a CompositImage, which redraws on a fresh
 * canvas only when that list differs. Dispose releases the composite first, then every native
 * image through the supplied disposer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvdaLor.Models.Reader
{
    public class ComicPageImages<T> : IDisposable
    {
        public readonly T Background;

        private readonly CompositImage<T> compositImage;
        private readonly HiddenObjectImage<T> pageImage;
        private readonly List<HiddenObjectImage<T>> hiddenObjects;
        private readonly Action<T> disposer;
        private readonly Func<IImageCanvas<T>> canvasFactory;

        public ComicPageImages(
            T pageImage,
            List<HiddenObjectImage<T>> hiddenObjects,
            Action<T> disposer, 
            Func<IImageCanvas<T>> canvasFactory)
        {
            this.pageImage = new HiddenObjectImage<T>(pageImage);
            this.hiddenObjects = hiddenObjects;
            this.disposer = disposer;
            this.canvasFactory = canvasFactory;
            Background = pageImage;
            compositImage = new CompositImage<T>(disposer);
        }

        public T GetImage()
        {
            // Found objects drop out of this array, so finding one changes the list and forces a
            // recomposition on the next call.
            return compositImage.GetEffectiveImage(canvasFactory(), pageImage, hiddenObjects.Where(o => o.NeedDraw).Cast<IImage<T>>().ToArray());
        }

        public void Dispose()
        {
            compositImage.Dispose();
            if (pageImage != null && pageImage.NativeImage != null)
            {
                disposer(pageImage.NativeImage);
            }
            foreach (var hiddenObject in hiddenObjects)
            {
                disposer(hiddenObject.NativeImage);
            }
        }
    }
}
