/*
 * Holds the current, next and previous page presenters and exposes swipe, zoom and consume
 * durations. It switches forward or back over a given duration and can abort the animation.
 */
using System.Threading.Tasks;

namespace EvdaLor.Models.Reader
{
    public interface IComicReaderPresenter
    {
        int SwipeDuration { get; }
        int ZoomDuration { get; }
        int CounsumeDuration { get; }

        IComicPagePresenter CurrPage { get; }
        IComicPagePresenter NextPage { get; }
        IComicPagePresenter PrevPage { get; }
        
        Task SwitchToNextAsync(int duration);
        Task SwitchToPrevAsync(int duration);

        void AbortAnimation();
    }

}
