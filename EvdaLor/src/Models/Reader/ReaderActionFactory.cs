/*
 * Creates the reader actions that DisplayState queues, each driving the comic reader presenter and
 * able to be forced by the player. Loading sets a canvas on the current, next or previous page
 * presenter; swiping switches pages and then forces the new page's download; zooming and consuming
 * animate the current page. Forcing cuts animations short, and a zoom forced before it starts runs
 * with zero duration.
 */
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public class ReaderActionFactory : IActionsFactory
    {
        private readonly IComicReaderPresenter readerPresenter;

        public ReaderActionFactory(IComicReaderPresenter readerPresenter)
        {
            this.readerPresenter = readerPresenter;
        }

        private class LoadSourceAction: IReaderAction
        {
            private readonly SourceTarget target;
            private readonly System.Func<SourceTarget, IComicPagePresenter> getPresenter;
            private readonly ReaderCanvas canvas;

            public LoadSourceAction(SourceTarget target, System.Func<SourceTarget, IComicPagePresenter> getPresenter, ReaderCanvas canvas)
            {
                this.target = target;
                this.getPresenter = getPresenter;
                this.canvas = canvas;
            }

            public Task Execute()
            {
                // A null canvas means there is no neighbour page, so the action completes
                // immediately.
                if (canvas == null)
                {
                    return Task.FromResult(true);
                }
                var task = getPresenter(target).SetCanvasAsync(canvas);
                // The download is forced only for the current page, after its canvas has been set;
                // the returned task does not wait for it.
                if (target == SourceTarget.Current)
                {
                    task.ContinueWith(t =>
                    {
                        canvas.ForceDownload();
                    });
                }
                return task;
            }

            /// <summary>
            /// Loading has no animation to cut, so forcing leaves it unchanged.
            /// </summary>
            public void Force()
            {
            }
        }

        private class SwipeAction: IReaderAction
        {
            private readonly IComicReaderPresenter presenter;
            private readonly bool isForward;

            public SwipeAction(IComicReaderPresenter presenter, bool isForward)
            {
                this.presenter = presenter;
                this.isForward = isForward;
            }

            public Task Execute()
            {
                var task = isForward
                    ? presenter.SwitchToNextAsync(presenter.SwipeDuration)
                    : presenter.SwitchToPrevAsync(presenter.SwipeDuration);
                // Once the switch finishes, the page that is now current starts its download; this
                // continuation is not part of the returned task.
                task.ContinueWith(t =>
                {
                    presenter?.CurrPage.Canvas.ForceDownload();
                });
                return task;
            }

            public void Force()
            {
                presenter.AbortAnimation();
            }
        }

        private class ZoomAction : IReaderAction
        {
            private readonly IComicReaderPresenter presenter;
            private readonly bool animate;
            private readonly Rectangle rect;
            private bool isForced;

            public ZoomAction(IComicReaderPresenter presenter, Rectangle rect, bool animate)
            {
                this.presenter = presenter;
                this.animate = animate;
                // A null rectangle falls back to the whole page.
                this.rect = rect ?? Rectangle.Default;
            }

            public Task Execute()
            {
                // A zoom forced before Execute runs instantly with duration 0; one forced while
                // running relies on AbortAnimation instead.
                return presenter.CurrPage.ZoomToAsync(rect, animate && !isForced ? presenter.ZoomDuration : 0);
            }

            public void Force()
            {
                isForced = true;
                presenter.CurrPage.AbortAnimation();
            }
        }

        private class ConsumeObjectAction: IReaderAction
        {
            private readonly IComicReaderPresenter presenter;
            private readonly HiddenObject hiddenObject;

            public ConsumeObjectAction(IComicReaderPresenter presenter, HiddenObject hiddenObject)
            {
                this.presenter = presenter;
                this.hiddenObject = hiddenObject;
            }

            public Task Execute()
            {
                return presenter.CurrPage.ConsumeObjectAsync(hiddenObject, presenter.CounsumeDuration);
            }

            public void Force()
            {
                presenter.CurrPage.AbortAnimation();
            }
        }

        public IReaderAction LoadSource(ReaderCanvas source, SourceTarget target)
        {
            // The presenter is chosen from the captured target: Next gives NextPage, Previous
            // gives PrevPage, anything else CurrPage. It is looked up when the action runs, not
            // when it is created.
            return new LoadSourceAction(target, t => 
                target == SourceTarget.Next 
                    ? readerPresenter.NextPage 
                    : target == SourceTarget.Previous
                      ? readerPresenter.PrevPage 
                      : readerPresenter.CurrPage, 
                source);
        }

        public IReaderAction Swipe(bool isForward)
        {
            return new SwipeAction(readerPresenter, isForward);
        }

        public IReaderAction Zoom(bool animate, bool checkBouds, Rectangle targetArea)
        {
            return new ZoomAction(readerPresenter, targetArea, animate);
        }

        public IReaderAction CounsumeHiddenObject(HiddenObject hiddenObject)
        {
            return new ConsumeObjectAction(readerPresenter, hiddenObject);
        }
    }
}
