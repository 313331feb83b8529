/*
 * Shows one comic page: a background with not-yet-found hidden object images composited on it,
 * scaled and panned in the view, with everything outside the display rectangle dimmed.
 * SetCanvasAsync loads the page or a placeholder, and OnDownloaded later swaps in the real page on
 * the UI thread. ZoomToAsync moves to a page-relative rectangle either at once through ZoomToAbs
 * or animated through DisplayState frames, and DoPinch and DoPan apply gestures on top. All paths
 * share bounds, the visible window in scaled page pixels, and absScale, which OnDraw and
 * GetCanvasPoint use as inverse transforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Models.Reader;
using EvdaLor.Models.Reader.ComicsMath;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Controls
{
    internal class ReaderPageView : View, IComicPagePresenter
    {
        private readonly IDataRepository<ReaderCanvas, Bitmap> pageRepository;
        private readonly Bitmap placeholder;

        private readonly IDataRepository<string, Bitmap> hiddenObjectsRepository;
        private bool isPlaceholder;
        /// <summary>
        /// Upper limit for relScale, the pinch zoom measured relative to the fit-to-rectangle
        /// scale.
        /// </summary>
        private const int MaxScale = 4;
        /// <summary>
        /// Mask alpha out of 255, so the dimming is roughly three quarters opaque black.
        /// </summary>
        private byte alpha = 191;
        private readonly Paint maskPaint = new Paint();
        private ComicPageImages<Bitmap> bitmapInfo;
        private AnimatinRunnable<DisplayState> zoomRunnable;

        /// <summary>
        /// defaultScale fits toDisplay into the view, relScale is the user zoom on top of it, and
        /// absScale is their product.
        /// </summary>
        private float defaultScale;
        private float absScale;
        private float relScale;

        /// <summary>
        /// frameRect is toDisplay at defaultScale; bounds is the visible window in that same scaled
        /// page space and has the view's aspect ratio.
        /// </summary>
        private Rectangle frameRect;
        private Rectangle pageRect;

        private Rectangle toDisplay = Rectangle.Default;
        private Rectangle bounds;

        /// <summary>
        /// Kept in relative page coordinates so it can be applied again after the page bitmap, and
        /// with it pageRect, changes size.
        /// </summary>
        private Rectangle lastRequestRect = Rectangle.Default;

        public ReaderPageView(Context context, IDataRepository<ReaderCanvas, Bitmap> pageRepository, IDataRepository<string, Bitmap> hiddenObjectsRepository, Bitmap placeholder) : base(context)
        {
            this.pageRepository = pageRepository;
            this.placeholder = placeholder;
            this.hiddenObjectsRepository = hiddenObjectsRepository;
            maskPaint.Color = Color.Argb(alpha, 0, 0, 0);
        }

        /// <summary>
        /// The 0.001 margin keeps float rounding in relScale from counting as a zoom.
        /// </summary>
        public bool IsZoomed => relScale - 0.001f > 1;

        public ReaderCanvas Canvas { get; private set; }

        public async Task SetCanvasAsync(ReaderCanvas canvas)
        {
            // Detaches from the previous canvas so that a late download of it cannot replace the
            // new page.
            if (Canvas != null)
            {
                Canvas.Downloaded -= OnDownloaded;
            }

            Canvas = canvas;

            canvas.Downloaded += OnDownloaded;
            isPlaceholder = !canvas.IsDownloaded;

            if (isPlaceholder)
            {
                // The placeholder gets a do-nothing callback in the position where a downloaded
                // page gets DisposeBitmap, so the shared placeholder bitmap given to the
                // constructor is not recycled when the page changes.
                await SetBitmapAsync(new ComicPageImages<Bitmap>(placeholder, new List<HiddenObjectImage<Bitmap>>(), _ => { }, () => new ImageCanvas()));
            }
            else
            {
                var backgroundImage = await pageRepository.GetAsync(canvas);
                var hidden = await LoadObjectsAsync(canvas);

                await SetBitmapAsync(new ComicPageImages<Bitmap>(backgroundImage, hidden, DisposeBitmap, () => new ImageCanvas()));
            }
        }

        public async Task ZoomToAsync(Rectangle rect, int duration)
        {
            lastRequestRect = rect;
            // Stored before the early return, so a later download still zooms to the latest
            // request.
            var absRect = rect.ConvertToAbs(pageRect);

            // Skips the work when the view is at fit zoom and already shows this rectangle.
            if (!CheckNeedZoomToRect(absRect))
            {
                return;
            }

            if (duration <= 0)
            {
                await ZoomToAbsAsync(absRect);
                return;
            }

            zoomRunnable?.Abort();

            // The target scale fits the rectangle inside the view; a 540x480 rectangle in a
            // 1080x1920 view gives min(2, 4) = 2.
            var newScale = Math.Min(Width / absRect.Width, Height / absRect.Height);
            var newBounds = absRect.Scale(newScale).ExpandToProportions(Width, Height);

            var displayState = new DisplayState(toDisplay, bounds, absScale, absRect, newBounds, newScale);

            // Each animation frame interpolates from the current state toward the target and hands
            // the result to DrawState.
            zoomRunnable = this.CreateAnimationRunnable<DisplayState>(duration, DrawState, t => displayState.Calculate(t));

            await zoomRunnable.StartAsync();
            // The final snap through ZoomToAbs also sets relScale back to 1 and recomputes
            // frameRect and defaultScale, which the animation frames leave untouched.
            await ZoomToAbsAsync(rect.ConvertToAbs(pageRect));
        }

        public Task ConsumeObjectAsync(DataModel.HiddenObject hiddenObject, int duration)
        {
            // Only redraws, and returns a task that is already completed.
            PostInvalidate();
            return Task.FromResult(true);
        }

        public void AbortAnimation()
        {
            zoomRunnable?.Abort();
        }

        public void Unsubscribe()
        {
            if (Canvas != null)
            {
                Canvas.Downloaded -= OnDownloaded;
                zoomRunnable?.Abort();
            }
        }

        public CanvasPoint GetCanvasPoint(float controlX, float controlY, bool isRelative)
        {
            // No bitmap has been set yet, so there is no page to map onto.
            if (pageRect == null)
                return null;

            if (isRelative)
            {
                // Inverts the OnDraw transform: with bounds.X1 at 100 and absScale 2, view x 50
                // maps to page x 75. The relative form also divides by the page size and adds the
                // touch position as a fraction of the view.
                return new CanvasPoint((controlX + bounds.X1) / absScale / pageRect.Width,
                                       (controlY + bounds.Y1) / absScale / pageRect.Height, controlX / Width, controlY / Height);
            }

            return new CanvasPoint((controlX + bounds.X1) / absScale, (controlY + bounds.Y1) / absScale, controlX, controlY);
        }

        public void DoPinch(float ds, float cx, float cy)
        {
            // Records the page point under the pinch center before the scale changes.
            var canvasPoint = GetCanvasPoint(cx, cy, false);


            if (canvasPoint == null)
                return;

            // Clamps the zoom to 1..MaxScale, so relScale 3.5 with ds 1.5 gives 4; changes smaller
            // than 0.01 are ignored.
            var rel = Math.Max(Math.Min(relScale * ds, MaxScale), 1);

            if (Math.Abs(relScale - rel) < 0.01)
                return;

            relScale = rel;
            absScale = relScale * defaultScale;

            var canvasPoint2 = GetCanvasPoint(cx, cy, false);

            if (canvasPoint2 == null)
                return;

            // Shifts the window by how far that page point drifted, converted to scaled pixels, so
            // the content under the fingers stays in place.
            var newBounds = bounds.Shift((canvasPoint.CanvasX - canvasPoint2.CanvasX) * absScale, (canvasPoint.CanvasY - canvasPoint2.CanvasY) * absScale);
            bounds = frameRect.Arrange(newBounds, rel);
            Invalidate();
        }

        public void DoPan(float dx, float dy)
        {
            var shifted = bounds.Shift(dx, dy);
            bounds = frameRect.Arrange(shifted, relScale);
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.Save();
            // Translating and then scaling maps page point p to view pixel p*absScale minus the
            // bounds origin.
            canvas.Translate(-bounds.X1, -bounds.Y1);
            canvas.Scale(absScale, absScale);

            if (bitmapInfo != null)
            {
                canvas.DrawBitmap(bitmapInfo.GetImage(), 0, 0, new Paint());
            }

            // Lollipop and later dim the area with a difference clip; older versions draw two mask
            // bars instead.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
            {
                canvas.Save();
                canvas.ClipRect(toDisplay.ToRectF(), Region.Op.Difference);
                canvas.DrawPaint(maskPaint);
                canvas.Restore();
            }
            else
            {
                // When toDisplay was expanded only vertically (the widths match within a pixel),
                // the bars go above and below it; otherwise they go left and right.
                var expanded = toDisplay.ExpandToProportions(canvas.Width, canvas.Height);

                if (Math.Abs(expanded.Width - toDisplay.Width) < 1)
                {
                    canvas.DrawRect(expanded.X1, expanded.Y1, expanded.X2, toDisplay.Y1, maskPaint);
                    canvas.DrawRect(expanded.X1, toDisplay.Y2, expanded.X2, expanded.Y2, maskPaint);
                }
                else
                {
                    canvas.DrawRect(expanded.X1, expanded.Y1, toDisplay.X1, expanded.Y2, maskPaint);
                    canvas.DrawRect(toDisplay.X2, expanded.Y1, expanded.X2, expanded.Y2, maskPaint);
                }
            }

            canvas.Restore();
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            // Refits toDisplay after every layout pass, which also resets relScale to 1.
            ZoomToAbs(toDisplay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Takes the images and clears the field in one step, so a repeated Dispose
                    // does not dispose them twice.
                    Interlocked.Exchange(ref bitmapInfo, null)?.Dispose();
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString(), "Dispose");
                }
            }
            base.Dispose(disposing);
        }

        private void DisposeBitmap(Bitmap bitmap)
        {
            try
            {
                if (bitmap == null)
                    return;
                // Recycle frees the native pixels before the managed wrapper is disposed; any
                // error here is ignored.
                if (!bitmap.IsRecycled)
                {
                    bitmap.Recycle();
                }
                bitmap.Dispose();
            }
            catch (Exception) { }
        }

        private bool CheckNeedZoomToRect(Rectangle rect)
        {
            return IsZoomed || !rect.Equals(toDisplay);
        }

        /// <summary>
        /// This is an async void handler, so every exception is caught and logged here instead of
        /// escaping.
        /// </summary>
        private async void OnDownloaded(object sender, EventArgs eventArgs)
        {
            try
            {
                var canvas = (ReaderCanvas)sender;

                // Unsubscribes at once so the download is handled only a single time.
                canvas.Downloaded -= OnDownloaded;

                if (isPlaceholder)
                {
                    isPlaceholder = false;
                    Bitmap pageBitmap = await pageRepository.GetAsync(canvas);
                    List<HiddenObjectImage<Bitmap>> hiddens = await LoadObjectsAsync(canvas);

                    // After the awaits, the view is updated on the UI thread. The bitmap is set
                    // before converting lastRequestRect, because SetBitmap updates pageRect.
                    Post(() =>
                    {
                        var comicPageImages = new ComicPageImages<Bitmap>(pageBitmap, hiddens, DisposeBitmap, () => new ImageCanvas());
                        // The shown canvas may have changed during loading; in that case the new
                        // images are disposed instead of shown.
                        if (!ReferenceEquals(canvas, Canvas))
                        {
                            comicPageImages.Dispose();
                            return;
                        }
                        SetBitmap(comicPageImages, true);
                        ZoomToAbs(lastRequestRect.ConvertToAbs(pageRect));
                    });
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "OnDownloaded");
            }
        }

        private Task SetBitmapAsync(ComicPageImages<Bitmap> bitmap)
        {
            return this.InvokeAsync(() => SetBitmap(bitmap));
        }

        private async Task<List<HiddenObjectImage<Bitmap>>> LoadObjectsAsync(ReaderCanvas canvas)
        {
            var result = new List<HiddenObjectImage<Bitmap>>();

            // Only objects not yet found are loaded, one after another in the canvas order.
            foreach (var hiddenObject in canvas.HiddenObjects.Where(o => !o.WasFound))
            {
                result.Add(new HiddenObjectImage<Bitmap>(await hiddenObjectsRepository.GetAsync(hiddenObject.LocalPath), hiddenObject));
            }

            return result;
        }

        private Task ZoomToAbsAsync(Rectangle rect)
        {
            return this.InvokeAsync(() => ZoomToAbs(rect));
        }

        private void SetBitmap(ComicPageImages<Bitmap> bitmap, bool skipZoom = false)
        {
            // Disposes the previous page images before replacing them.
            bitmapInfo?.Dispose();
            bitmapInfo = bitmap;
            pageRect = Rectangle.WithoutOffset(bitmapInfo.Background.Width, bitmapInfo.Background.Height);

            // OnDownloaded passes skipZoom and then zooms to lastRequestRect itself.
            if (!skipZoom)
            {
                ZoomToAbs(pageRect);
            }
        }

        private void ZoomToAbs(Rectangle rect)
        {
            // A zero Handle means the Java peer is gone, so the view is left alone.
            if (Handle == IntPtr.Zero)
                return;
            try
            {
                relScale = 1;
                toDisplay = rect;
                // Example: a 500x500 rectangle in a 1000x2000 view gives defaultScale 2, a
                // 1000x1000 frame and bounds expanded to 1000x2000.
                defaultScale = Math.Min(Width / rect.Width, Height / rect.Height);
                frameRect = rect.Scale(defaultScale);
                bounds = frameRect.ExpandToProportions(Width, Height);
                absScale = defaultScale;
                Invalidate();
            }
            catch (ArgumentException e) when (e.ParamName == "jobject")
            {
            }
        }

        private void DrawState(DisplayState state)
        {
            toDisplay = state.Display;
            absScale = state.Scale;
            bounds = state.Bounds;

            // Frames can arrive after the Java peer is gone; invalidation is skipped in that case.
            if (Handle != IntPtr.Zero)
            {
                try
                {
                    Invalidate();
                }

                catch (Exception e)
                {
                    Logger.Error(e.ToString(), "DrawState");
                }
            }
        }

        /// <summary>
        /// Holds the start and target of a zoom animation and linearly interpolates the display
        /// rectangle, bounds and scale for a coefficient.
        /// </summary>
        private class DisplayState
        {
            private readonly Rectangle initialDisplay;
            private readonly Rectangle initialBounds;
            private readonly float initialScale;

            private readonly Rectangle targetDisplay;
            private readonly Rectangle targetBounds;
            private readonly float targetScale;

            public DisplayState(Rectangle initialDisplay, Rectangle initialBounds, float initialScale, Rectangle targetDisplay, Rectangle targetBounds, float targetScale)
            {
                this.initialDisplay = initialDisplay;
                this.initialBounds = initialBounds;
                this.initialScale = initialScale;
                this.targetDisplay = targetDisplay;
                this.targetBounds = targetBounds;
                this.targetScale = targetScale;

                Display = initialDisplay;
                Bounds = initialBounds;
                Scale = initialScale;
            }

            public Rectangle Display { get; private set; }

            public Rectangle Bounds { get; private set; }

            public float Scale { get; private set; }

            public DisplayState Calculate(float coeff)
            {
                Bounds = initialBounds.TransformTo(targetBounds, coeff);
                Display = initialDisplay.TransformTo(targetDisplay, coeff);
                // Example: a scale going from 1 to 3 at coefficient 0.5 gives 2. Calculate changes
                // this instance and returns it, so one object serves every frame.
                Scale = initialScale + (targetScale - initialScale) * coeff;

                return this;
            }
        }

        /// <summary>
        /// Collects hidden object images through DrawImage and composites them over the background
        /// in EndDraw.
        /// </summary>
        private class ImageCanvas : IImageCanvas<Bitmap>
        {
            private Bitmap backgroud;
            private Bitmap resultImage;

            public void Initialize(Bitmap backgroundImage)
            {
                backgroud = backgroundImage;
                resultImage = backgroundImage;
            }

            public void EndDraw()
            {
                // With no objects, the result stays the background bitmap itself.
                if (images.Count == 0 )
                    return;

                var pageRect = Rectangle.WithoutOffset(backgroud.Width, backgroud.Height);
                // A new bitmap with the background's size and pixel config; each object is drawn
                // at its relative position mapped onto the background's pixels.
                resultImage = Bitmap.CreateBitmap(resultImage.Width, resultImage.Height, resultImage.GetConfig());
                using (var canvas = new Canvas(resultImage))
                {
                    canvas.DrawBitmap(backgroud, null, pageRect.ToRectF(), null);

                    foreach (var imageInfo in images)
                    {
                        canvas.DrawBitmap(imageInfo.NativeImage, null, imageInfo.RelativePosition.ConvertToAbs(pageRect).ToRectF(), null);
                    }
                }
                // Marks the result as opaque and prepares it for drawing.
                resultImage.HasAlpha = false;
                resultImage.PrepareToDraw();
            }

            public void DrawImage(IImage<Bitmap> image)
            {
                images.Add(image);
            }

            public Bitmap GetImage()
            {
                return resultImage;
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Filled by DrawImage and read by EndDraw.
            /// </summary>
            private readonly List<IImage<Bitmap>> images = new List<IImage<Bitmap>>();
        }
    }
}
