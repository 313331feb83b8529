// Stands in for the Android head's ReaderViewRenderer and its three ReaderPageViews: the reader's display
// states are played through the shared app's DisplayStatePlayer and ReaderActionFactory onto three page
// slots (previous, current, next), whose images are read from the downloaded files as the Android head
// reads them (its ComicsRepository, decoded); the current page is drawn as text. A tap at a point of the
// reader reaches the control as the renderer's do: ReaderControl.OnTap / OnDoubleTap with the CanvasPoint
// (display point as a share of the reader's width and height, canvas point through the zoom shown).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Models.Reader;
using EvdaLor.Models.Reader.ComicsMath;
using EvdaLor.Services;
using EvdaLor.Views.Reader;
using Xamarin.Forms;
using Rectangle = EvdaLor.Models.Reader.ComicsMath.Rectangle;

namespace EvdaLor.Host.Rendering
{
    internal sealed class ReaderSurface : IComicReaderPresenter
    {
        private static readonly ConditionalWeakTable<ReaderControl, ReaderSurface> surfaces = new ConditionalWeakTable<ReaderControl, ReaderSurface>();

        private readonly ReaderControl control;
        private readonly DisplayStatePlayer player;
        private PageSlot prev = new PageSlot(), curr = new PageSlot(), next = new PageSlot();

        private ReaderSurface(ReaderControl control)
        {
            this.control = control;
            player = new DisplayStatePlayer(new ReaderActionFactory(this));
            control.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == ReaderControl.StateProperty.PropertyName && control.State != null)
                    player.AddSate(control.State);
            };
            if (control.State != null)
                player.AddSate(control.State);
        }

        /// <summary>The page is shown (pushed): its reader controls get their surface, as renderers are made.</summary>
        public static void Attach(Element page)
        {
            foreach (var control in Controls(page))
                surfaces.GetValue(control, c => new ReaderSurface(c));
        }

        public static void Detach(Element page)
        {
            foreach (var control in Controls(page))
            {
                if (surfaces.TryGetValue(control, out var surface))
                {
                    surface.player.Stop();
                    surfaces.Remove(control);
                }
            }
        }

        public static ReaderSurface Of(ReaderControl control) => surfaces.TryGetValue(control, out var surface) ? surface : null;

        public static ReaderSurface OnPage(Element page) => Controls(page).Select(Of).FirstOrDefault(s => s != null);

        private static IEnumerable<ReaderControl> Controls(Element element)
        {
            if (element is ReaderControl control)
                yield return control;
            foreach (var child in element.LogicalChildren)
                foreach (var found in Controls(child))
                    yield return found;
        }

        /// <summary>A tap (or double tap) at a point of the reader, x and y as shares of its width and height.</summary>
        public void Tap(float x, float y, bool twice)
        {
            var zoom = curr.Zoom;
            var point = new CanvasPoint(zoom.Left + x * zoom.Width, zoom.Top + y * zoom.Height, x, y);
            if (twice)
                control.OnDoubleTap(point);
            else
                control.OnTap(point);
        }

        /// <summary>What the current page shows: its numbers, the frame or page zoomed to, the page image, the
        /// hidden objects not found yet (at their display point) and those found.</summary>
        public IEnumerable<string> Describe(out List<(string Text, float X, float Y)> targets)
        {
            var lines = new List<string>();
            targets = new List<(string, float, float)>();
            var state = control.State;
            var canvas = curr.Canvas;
            if (state == null || canvas == null)
                return lines;
            var frame = state.Frame;
            lines.Add($"page {canvas.PageNumbersString} / {state.State.TotalPages} — frame {frame.FrameNumber} of page {frame.PageNumber}"
                      + $" — {state.PageMode} pages, {(state.Mode == ReaderReadMode.Focused ? "frame by frame" : "whole page")}"
                      + (curr.Zoom.Equals(Rectangle.Default) ? "" : " — zoomed to " + Show(curr.Zoom)));
            lines.Add(curr.Images.Count == 0 ? "(page image loading)" : "page image " + string.Join(", ", curr.Images));
            foreach (var hidden in canvas.HiddenObjects)
            {
                var r = hidden.InCanvasRectangle;
                if (hidden.WasFound)
                {
                    lines.Add("found: " + hidden.Title);
                    continue;
                }
                var x = (r.Left + r.Width / 2 - curr.Zoom.Left) / curr.Zoom.Width;
                var y = (r.Top + r.Height / 2 - curr.Zoom.Top) / curr.Zoom.Height;
                if (x >= 0 && x <= 1 && y >= 0 && y <= 1)
                    targets.Add(("object at " + Num(x) + " " + Num(y), x, y));
            }
            return lines;
        }

        private static string Show(Rectangle r) => $"{Num(r.Left)} {Num(r.Top)} {Num(r.Width)}x{Num(r.Height)}";

        private static string Num(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        #region IComicReaderPresenter

        public int SwipeDuration => control.SwipeDuration;
        public int ZoomDuration => control.ScrollDuration;
        public int CounsumeDuration => control.ConsumeDuration;
        public IComicPagePresenter CurrPage => curr;
        public IComicPagePresenter NextPage => next;
        public IComicPagePresenter PrevPage => prev;

        public Task SwitchToNextAsync(int duration)
        {
            (prev, curr, next) = (curr, next, prev);
            return Task.FromResult(true);
        }

        public Task SwitchToPrevAsync(int duration)
        {
            (prev, curr, next) = (next, prev, curr);
            return Task.FromResult(true);
        }

        public void AbortAnimation()
        {
        }

        #endregion

        /// <summary>One of the three page views: its canvas, the zoom shown, the images read.</summary>
        private sealed class PageSlot : IComicPagePresenter
        {
            public List<string> Images = new List<string>();
            public Rectangle Zoom = Rectangle.Default;

            public bool IsZoomed => !Zoom.Equals(Rectangle.Default);

            public ReaderCanvas Canvas { get; private set; }

            public async Task SetCanvasAsync(ReaderCanvas canvas)
            {
                if (Canvas != null)
                    Canvas.Downloaded -= OnDownloaded;
                Canvas = canvas;
                Zoom = Rectangle.Default;
                canvas.Downloaded += OnDownloaded;
                await LoadAsync();
            }

            public Task ZoomToAsync(Rectangle rect, int duration)
            {
                Zoom = rect ?? Rectangle.Default;
                return Task.FromResult(true);
            }

            public Task ConsumeObjectAsync(HiddenObject hiddenObject, int duration) => Task.FromResult(true);

            public void AbortAnimation()
            {
            }

            private async void OnDownloaded(object sender, System.EventArgs e) => await LoadAsync();

            /// <summary>As ReaderPageView: a placeholder until every file of the canvas is downloaded, then the
            /// files read and decoded with the user's key.</summary>
            private async Task LoadAsync()
            {
                var canvas = Canvas;
                Images = new List<string>();
                if (!canvas.IsDownloaded)
                    return;
                var repository = new ComicsRepository(DependencyService.Get<IFileRepository>(), App.UserId);
                var images = new List<string>();
                foreach (var file in canvas.Files)
                {
                    var bitmap = await repository.GetAsync(file);
                    images.Add(file.LocalPath + (bitmap == null ? " (unreadable)" : $" {bitmap.Width}x{bitmap.Height}"));
                }
                if (Canvas == canvas)
                    Images = images;
            }
        }
    }
}
