/*
 * Hosts the comic reader on Android as a view switcher that holds three page views sharing one
 * page repository, one image repository and a placeholder bitmap. Touches pass through a scale
 * detector and a gesture detector. Their callbacks turn taps, flings, scrolls and pinches into
 * element events or into pan and zoom on the current page. State changes from the element are
 * handed to a display-state player. The player's actions are built with this renderer and drive
 * the pages through the presenter members it exposes, such as the page properties and switch
 * methods.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using System.Threading.Tasks;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers;
using EvdaLor.Droid.Widgets.Reader;
using EvdaLor.Models.Reader;
using EvdaLor.Services;
using EvdaLor.Views.Reader;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;

[assembly: ExportRenderer(typeof(ReaderControl), typeof(EvdaLor.Droid.Renderers.ReaderViewRenderer))]
namespace EvdaLor.Droid.Renderers
{
    class ReaderViewRenderer: ViewRenderer<ReaderControl, CustomViewSwitcher<ReaderPageView>>, IComicReaderPresenter
    {
        private readonly IDataRepository<ReaderCanvas, Bitmap> pageRepository;
        private readonly ComicsRepository imageRepository;
        private readonly GestureDetector detector;
        private readonly ScaleGestureDetector scaleDetector;
        private readonly Bitmap placeholder;
        private readonly DisplayStatePlayer player;

        private bool disposed;

        public ReaderViewRenderer()
        {
            // One listener instance serves the scale detector and another serves the gesture
            // detector; both call back into this renderer.
            var listener = new GestureListener(this);
            detector = new GestureDetector(new GestureListener(this));
            scaleDetector = new ScaleGestureDetector(Context, listener);
            imageRepository = new ComicsRepository(DependencyService.Get<IFileRepository>(), App.UserId);
            var agregator = new DroidBitmapAggregator();
            pageRepository = new AggregatedDataRepository<ReaderCanvas, ReaderFile, Bitmap>(agregator, imageRepository);
            // Small alpha-only bitmap that all three page views share as their placeholder.
            placeholder = Bitmap.CreateBitmap(100, 100, Bitmap.Config.Alpha8);
            player = new DisplayStatePlayer(new ReaderActionFactory(this));
        }

        #region Renderer methods

        /// <summary>
        /// Handles view replacement and events handling
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<ReaderControl> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Cached pages belong to the previous element, so they are dropped and its touch
                // handler is detached before the new control is built.
                pageRepository.Reset();
                Touch -= OnTouch;
            }

            if (e.NewElement != null)
            {
                // The switcher receives three page views sharing the repositories and placeholder;
                // its Current, Next and Prev are what the presenter page properties return.
                SetNativeControl(new CustomViewSwitcher<ReaderPageView>(Context, new[]
                {
                    new ReaderPageView(Context, pageRepository, imageRepository, placeholder),
                    new ReaderPageView(Context, pageRepository, imageRepository, placeholder),
                    new ReaderPageView(Context, pageRepository, imageRepository, placeholder)
                }));

                Touch += OnTouch;
            }
        }

        /// <summary>
        /// Releases unmanaged resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag limits cleanup to one run even if Dispose is called again. A failure while
            // unsubscribing the page views is ignored, so the repository is still reset and the
            // base still disposes.
            if (!disposed)
            {
                disposed = true;
                player.Dispose();

                try
                {
                    //unsubscribe from behaviour events
                    Control.Foreach(v => v.Unsubscribe());
                }
                catch (Exception)
                {
                }

                
                pageRepository.Reset();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles binding
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == ReaderControl.StateProperty.PropertyName)
            {
                // Each new state is handed to the player instead of being applied here.
                player.AddSate(Element.State);
            }
            else if (e.PropertyName == ReaderControl.PromotionProperty.PropertyName)
            {
                if (Element.Promotion != null)
                {
                    // A promotion is shown as a top layer view and removed when it is set to null;
                    // both transitions are animated over the swipe duration.
                    Control.PresentTopLayerView(PromotionViewFactory.CreatePromotionView(Element.Promotion, Context), Element.SwipeDuration);
                }
                else
                {
                    Control.HideTopLayerView(Element.SwipeDuration);
                }
            }
        }

        /// <summary>
        /// Tries to force the running actions when forcing is enabled
        /// </summary>
        private bool TryForceActions()
        {
            // Short-circuits: the player is asked to force its running actions only when the
            // element allows forcing, and the result is true only if forcing happened.
            return Element.IsForceEnabled && player.TryForceActions();
        }

        #endregion

        #region IComicReaderPresenter members

        public int SwipeDuration
        {
            get { return Element.SwipeDuration; }
        }

        /// <summary>
        /// Zoom animations use the element's scroll duration.
        /// </summary>
        public int ZoomDuration
        {
            get { return Element.ScrollDuration; }
        }

        public int CounsumeDuration
        {
            get { return Element.ConsumeDuration; }
        }

        public IComicPagePresenter CurrPage
        {
            get { return Control.Current; }
        }

        public IComicPagePresenter NextPage
        {
            get { return Control.Next; }
        }

        public IComicPagePresenter PrevPage
        {
            get { return Control.Prev; }
        }

        public Task SwitchToNextAsync(int duration)
        {
            return Control.SwitchToNextAsync(duration);
        }

        public Task SwitchToPrevAsync(int duration)
        {
            return Control.SwitchToPrevAsync(duration);
        }

        public void AbortAnimation()
        {
            Control.AbortAnomation();
        }

        #endregion

        #region Gesture events handling

        private void OnTouch(object sender, Android.Views.View.TouchEventArgs args)
        {
            // Up and Move always reach the detectors. Any other action, such as Down, reaches them
            // only when forcing did not happen, so a press that forces running actions is consumed
            // instead of starting a gesture.
            if (args.Event.Action == MotionEventActions.Up || args.Event.Action == MotionEventActions.Move ||
                !TryForceActions())
            {
                scaleDetector.OnTouchEvent(args.Event);

                // The gesture detector is skipped during a pinch, so the fingers are not also read
                // as taps or scrolls.
                if (!scaleDetector.IsInProgress)
                {
                    detector.OnTouchEvent(args.Event);
                }
            }
        }

        /// <summary>
        /// Handles single tap
        /// </summary>
        /// <param name="x">Tap position by X axis in pixels</param>
        /// <param name="y">Tap position by Y axis in pixels</param>
        private bool HandleSingleTap(float x, float y)
        {
            // Returns early when the control or current page is missing or its Java peer is
            // released (zero handle); every handler returns true, so the gesture is always
            // consumed.
            if (Control?.Current == null || Control.Handle == IntPtr.Zero || Control.Current.Handle == IntPtr.Zero)
                return true;

            var point = Control.Current.GetCanvasPoint(x, y, true);

            // A null point is ignored and no tap is reported.
            if (point == null) return true;

            Element.OnTap(point);
            return true;
        }

        /// <summary>
        /// Handles double tap
        /// </summary>
        private bool HandleDoubleTap(float x, float y)
        {
            if (Control?.Current == null || Control.Handle == IntPtr.Zero || Control.Current.Handle == IntPtr.Zero)
                return true;

            var point = Control.Current.GetCanvasPoint(x, y, true);

            if (point == null) return true;

            Element.OnDoubleTap(point);
            return true;
        }

        /// <summary>
        /// Handles Scroll gesture event. HOld - scroll
        /// </summary>
        /// <param name="dx">Gesture offset by X axis in pixels</param>
        /// <param name="dy">Gesture offset by Y axis in pixels</param>
        private bool HandleScroll(float dx, float dy)
        {
            if (Control?.Current == null || Control.Handle == IntPtr.Zero || Control.Current.Handle == IntPtr.Zero)
                return true;

            // Panning applies only to a zoomed page while the player is idle; dx and dy are the
            // distance scrolled since the previous scroll event, not since the touch began.
            if (!player.InProgress && CurrPage.IsZoomed)
            {
                Control.Current.DoPan(dx, dy);
            }
            return true;
        }

        /// <summary>
        /// Handles fling gesture event end
        /// </summary>
        private bool HandleFling(float dx, float dy)
        {
            if (Control?.Current == null || Control.Handle == IntPtr.Zero || Control.Current.Handle == IntPtr.Zero)
                return true;

            if (!Control.Current.IsZoomed)
            {
                // On an unzoomed page, mostly vertical flings are ignored and horizontal ones
                // become a tap with NaN coordinates and a third argument of 1 for leftward flings
                // and 0 for rightward ones. Example: start x 600 and end x 200 give dx -400, hence
                // 1.
                if (Math.Abs(dy) > Math.Abs(dx)) return true;
                Element.OnTap(new EvdaLor.Models.Reader.ComicsMath.CanvasPoint(float.NaN, float.NaN, dx < 0 ? 1 : 0, 0));
            }
            return true;
        }

        /// <summary>
        /// Handles Scale gesture event end
        /// </summary>
        /// <param name="dscale">Scale value</param>
        /// <param name="focusX">Scalecenter by X axis in pixels</param>
        /// <param name="focusY">Scalecenter by Y axis in pixels</param>
        private bool HandleScale(float dscale, float focusX, float focusY)
        {
            if (Control?.Current == null || Control.Handle == IntPtr.Zero || Control.Current.Handle == IntPtr.Zero)
                return true;

            // Pinch zoom is blocked while the player runs; the scale is the detector's factor for
            // this step, centred on the focus point.
            if (!player.InProgress)
            {
                Control.Current.DoPinch(dscale, focusX, focusY);
            }
            return true;
        }

        #endregion

        #region Gesture listeners implementation

        private class GestureListener : GestureDetector.SimpleOnGestureListener, ScaleGestureDetector.IOnScaleGestureListener
        {
            private readonly ReaderViewRenderer listener;
            public GestureListener(ReaderViewRenderer listener)
            {
                this.listener = listener;
            }

            public override bool OnDoubleTap(MotionEvent e)
            {
                base.OnDoubleTap(e);
                return listener.HandleDoubleTap(e.GetX(0), e.GetY(0));
            }

            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                base.OnSingleTapConfirmed(e);
                return listener.HandleSingleTap(e.GetX(0), e.GetY(0));
            }

            public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                base.OnScroll(e1, e2, distanceX, distanceY);
                return listener.HandleScroll(distanceX, distanceY);
            }

            public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                base.OnFling(e1, e2, velocityX, velocityY);
                // Passes the displacement between the first and last events, not the fling
                // velocities.
                return listener.HandleFling(e2.GetX() - e1.GetX(), e2.GetY() - e1.GetY());
            }

            #region ScaleGestureListener

            public bool OnScale(ScaleGestureDetector detector)
            {
                // NaN or infinite factors are dropped; returning false lets the detector keep
                // accumulating the change until an event is handled.
                if (!float.IsNaN(detector.ScaleFactor) && !float.IsInfinity(detector.ScaleFactor))
                {
                    return listener.HandleScale(detector.ScaleFactor, detector.FocusX, detector.FocusY);
                }
                return false;
            }

            public bool OnScaleBegin(ScaleGestureDetector detector)
            {
                // Returning true lets the detector continue with the rest of the pinch.
                return true;
            }

            public void OnScaleEnd(ScaleGestureDetector detector)
            {
                
            }

            #endregion
        }

        #endregion
    }
}
