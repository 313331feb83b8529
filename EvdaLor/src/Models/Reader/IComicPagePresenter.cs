/*
 * One displayed comic page: holds a ReaderCanvas set asynchronously and reports whether it is
 * zoomed. It animates zooming to a rectangle or consuming a hidden object over a given duration,
 * and can abort the animation.
 */
using System.Threading.Tasks;

using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public interface IComicPagePresenter
    {
        bool IsZoomed { get; }

        ReaderCanvas Canvas { get; }

        Task SetCanvasAsync(ReaderCanvas canvas);

        Task ZoomToAsync(Rectangle rect, int duration);

        Task ConsumeObjectAsync(HiddenObject hiddenObject, int duration);

        void AbortAnimation();
    }
}
