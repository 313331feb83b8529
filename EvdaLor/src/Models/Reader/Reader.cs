/*
 * Presents a purchased single as a sequence of canvases and frames and tracks the reader's place
 * in it. Reader holds a ReadingState and hands navigation and zoom to an IReadingManager built by
 * the nested ManagerFactory. After each successful move it republishes the manager's DisplayState,
 * which raises StateChanged and a loading flag tied to the current canvas's download. The factory
 * sorts pages, groups them into one- or two-page canvases, maps frames into canvas coordinates,
 * gives frameless pages a whole-page frame and restores the saved frame position. Changing the
 * page mode rebuilds the manager from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.DataModel;

namespace EvdaLor.Models.Reader
{
    internal interface IReader
    {
        event EventHandler<bool> IsLoadingChanged;
        event EventHandler<DisplayState> StateChanged;
        ReaderPageMode PageMode { get; }
        ReaderReadMode ZoomMode { get; }
        string PageNumber { get; }
        DisplayState Display { get; }
        ReadingState State { get; }

        bool ChangeMode(ReaderReadMode mode, float x, float y);
        HiddenObject GetHiddenObjectOrNull(float x, float y);
        bool ChangeMode(ReaderPageMode newPageMode);
        bool GoNext();
        bool GoBack();
    }

    /// <summary>
    /// Each navigation or mode method returns false and raises no event when the manager or the
    /// mode check reports no change.
    /// </summary>
    internal class Reader : IReader
    {
        private DisplayState display;
        private readonly PurchasedSingle single;
        private readonly ReadingState state;
        /// <summary>
        /// Not readonly because a page-mode change replaces the whole manager.
        /// </summary>
        private IReadingManager readingManager;

        /// <summary>
        /// Events raised by the Display assignment here reach no handler, since nothing can
        /// subscribe before construction ends.
        /// </summary>
        public Reader(PurchasedSingle single, ReadingState state)
        {
            this.single = single;
            this.state = state;
            readingManager = ManagerFactory.CreateManager(single, state);
            Display = readingManager.Display;
        }

        public event EventHandler<bool> IsLoadingChanged;
        public event EventHandler<DisplayState> StateChanged;

        public ReaderPageMode PageMode => state.PageMode;
        public ReaderReadMode ZoomMode => state.ReadMode;

        public string PageNumber => Display.PageNumber;

        public DisplayState Display
        {
            get { return display; }
            // The old canvas is unhooked first so that a late download of a page no longer shown
            // cannot report loading finished. Listeners then get the new state, followed by a
            // loading flag that is true until the new canvas has downloaded, or true when the
            // display is null.
            private set
            {
                if (display?.CurrentCanvas != null)
                {
                    display.CurrentCanvas.Downloaded -= CanvasOnDownloaded;
                }
                display = value;
                StateChanged?.Invoke(this, display);
                if (display != null)
                {
                    display.CurrentCanvas.Downloaded += CanvasOnDownloaded;
                    IsLoadingChanged?.Invoke(this, !display.CurrentCanvas.IsDownloaded);
                }
                else
                {
                    IsLoadingChanged?.Invoke(this, true);
                }
            }
        }

        public ReadingState State => state;

        public bool ChangeMode(ReaderReadMode mode, float x, float y)
        {
            if (!readingManager.ChangeMode(mode, x, y))
            {
                return false;
            }
            // Only a successful change republishes the display.
            Display = readingManager.Display;
            return true;
        }

        public HiddenObject GetHiddenObjectOrNull(float x, float y)
        {
            // Hidden objects hold rectangles already mapped into canvas coordinates by
            // CreateCanvases, so x and y are matched in that space.
            return Display.CurrentCanvas.GetObject(x, y);
        }

        public bool ChangeMode(ReaderPageMode newPageMode)
        {
            if (newPageMode == state.PageMode)
            {
                return false;
            }
            state.PageMode = newPageMode;
            // Page mode decides how pages pair into canvases, so canvases and frames are rebuilt;
            // the factory uses the saved page and frame numbers to land near the same place.
            readingManager = ManagerFactory.CreateManager(single, state);
            Display = readingManager.Display;
            return true;
        }

        public bool GoNext()
        {
            if (!readingManager.GoNext())
            {
                return false;
            }
            Display = readingManager.Display;
            return true;
        }

        public bool GoBack()
        {
            if (!readingManager.GoBack())
            {
                return false;
            }
            Display = readingManager.Display;
            return true;
        }

        /// <summary>
        /// Only the canvas currently hooked by the Display setter reaches this handler.
        /// </summary>
        private void CanvasOnDownloaded(object sender, EventArgs eventArgs)
        {
            IsLoadingChanged?.Invoke(this, false);
        }

        private static class ManagerFactory
        {
            public static IReadingManager CreateManager(PurchasedSingle single, ReadingState state)
            {
                // Files are chained in Index order, not list order, and each gets its predecessor
                // and the page download delegate.
                var pages =
                    single.Pages.OrderBy(p => p.Index)
                        .ToList();

                var files = new List<ReaderFile>();
                for (var i = 0; i < pages.Count; i++)
                {
                    files.Add(new ReaderFile(pages[i], i == 0 ? null : files[i - 1], single.DownloadPage));
                }

                var canvases = CreateCanvases(files, single.HiddenObjects, state.PageMode);
                var frames = CreateFrames(GetNormalizedFrames(single), files);
                var framesFromCurrentPage =
                    frames.Where(f => f.PageNumber == state.PageNumber)
                        .OrderBy(f => f.FrameNumber)
                        .ToList();

                // If the saved page has no frames, the next page is tried, then the previous one.
                if (!framesFromCurrentPage.Any())
                {
                    framesFromCurrentPage =
                    frames.Where(f => f.PageNumber == state.PageNumber + 1)
                        .OrderBy(f => f.FrameNumber)
                        .ToList();
                }

                if (!framesFromCurrentPage.Any())
                {
                    framesFromCurrentPage =
                    frames.Where(f => f.PageNumber == state.PageNumber - 1)
                        .OrderBy(f => f.FrameNumber)
                        .ToList();
                }

                if (framesFromCurrentPage.Count > 0)
                {
                    // Within the chosen page, the saved frame number wins; otherwise its
                    // lowest-numbered frame is used, and with no candidate page at all the first
                    // frame is used.
                    var frame = framesFromCurrentPage.FirstOrDefault(f => f.FrameNumber == state.FrameNumber);

                    state.FrameIndex = frame == null
                        ? frames.IndexOf(framesFromCurrentPage[0])
                        : frames.IndexOf(frame);
                }
                else
                {
                    state.FrameIndex = 0;
                }
                
                return new ReadingManager(canvases, frames, state);
            }

            /// <summary>
            /// Walks the normalized frames in order, giving each the next list index, and adds it
            /// both to the flat list and to its canvas. Frames whose page index matches no file are
            /// dropped.
            /// </summary>
            private static List<ReaderFrame> CreateFrames(IList<Frame> frames, List<ReaderFile> pages)
            {
                var readerFrames = new List<ReaderFrame>();
                var nextPageIndex = 0;

                foreach (var frame in frames)
                {
                    var page = pages.FirstOrDefault(p => p.Index == frame.PageIndex);
                    if (page != null)
                    {
                        var pageIndex = pages.IndexOf(page);
                        // Pages skipped since the last framed page get one whole-page frame each,
                        // keeping pages in reading order; for example, with frames only on the
                        // third page, the first two pages get empty frames first.
                        for (var i = nextPageIndex; i < pageIndex; i++)
                        {
                            var readerFrame = CreateEmptyFrame(pages[i], readerFrames.Count);
                            readerFrames.Add(readerFrame);
                            pages[i].Canvas.Frames.Add(readerFrame);
                        }

                        // A canvas of two files gives width 0.5, so a frame on the second file is
                        // shifted into the right half.
                        var width = 1f/page.Canvas.Files.Length;
                        var newFrame = new ReaderFrame(page.PageNumber, frame.Number, readerFrames.Count,
                            Transform(frame.Position, width, page.InCanvasIndex), page.Canvas);
                        readerFrames.Add(newFrame);
                        page.Canvas.Frames.Add(newFrame);
                        // Max keeps a frame for an earlier page, arriving late, from causing pages
                        // to be filled again.
                        nextPageIndex = Math.Max(nextPageIndex, pageIndex + 1);
                    }
                }
                // Pages after the last framed page also get whole-page frames.
                for (var i = nextPageIndex; i < pages.Count; i++)
                {
                    var readerFrame = CreateEmptyFrame(pages[i], readerFrames.Count);
                    readerFrames.Add(readerFrame);
                    pages[i].Canvas.Frames.Add(readerFrame);
                }
                return readerFrames;
            }

            private static ReaderFrame CreateEmptyFrame(ReaderFile emptyFile, int index)
            {
                var canvas = emptyFile.Canvas;
                var width = 1f/canvas.Files.Length;

                // On a shared canvas the empty frame covers only this file's slice: with two files
                // and InCanvasIndex 1 the rectangle starts at 0.5, is 0.5 wide and full height.
                if (canvas.Files.Length != 1)
                {
                    return new ReaderFrame(emptyFile.PageNumber, 1, index,
                        ComicsMath.Rectangle.ByWidhHeight(width*emptyFile.InCanvasIndex, 0, width, 1), canvas);
                }
                return new ReaderFrame(emptyFile.PageNumber, 1, index, canvas);
            }

            /// <summary>
            /// In Single mode every page gets its own canvas; otherwise adjacent pages pair when
            /// neither is isolated. Each canvas links to the previous one and gets the next
            /// sequential index.
            /// </summary>
            private static List<ReaderCanvas> CreateCanvases(IList<ReaderFile> pages, List<HiddenObject> hiddenObjects, ReaderPageMode pageMode)
            {
                ReaderCanvas lastCanvas = null;
                var canvases = new List<ReaderCanvas>();
                var index = 0; var pageNumber = 1;
                for (var p = 0; p < pages.Count; p++)
                {
                    // The last page has no partner, so it always stands alone.
                    if (pageMode == ReaderPageMode.Single || p == pages.Count - 1 || !CanMerge(pages[p], pages[p + 1]))
                    {
                        var page = pages[p];
                        lastCanvas = new ReaderCanvas(index++, page, lastCanvas);
                        lastCanvas.HiddenObjects.AddRange(hiddenObjects.Where(o => o.PageIndex == page.Index).Select(h => h.SetInCanvasRectangle(h.Position)));
                    }
                    else
                    {
                        // The post-increment consumes the second page so the loop skips it.
                        var page1 = pages[p++];
                        var page2 = pages[p];
                        lastCanvas = new ReaderCanvas(index++, new[] { page1, page2 }, lastCanvas);
                        // Hidden objects of the left page go into the left half and those of the
                        // right page into the right half.
                        lastCanvas.HiddenObjects.AddRange(hiddenObjects.Where(o => o.PageIndex == page1.Index).Select(h => h.SetInCanvasRectangle(Transform(h.Position, 0.5f, 0))));
                        lastCanvas.HiddenObjects.AddRange(hiddenObjects.Where(o => o.PageIndex == page2.Index).Select(h => h.SetInCanvasRectangle(Transform(h.Position, 0.5f, 1))));
                    }

                    canvases.Add(lastCanvas);
                    SetPageNumbers(lastCanvas, ref pageNumber);
                }
                return canvases;
            }

            /// <summary>
            /// Assigns the inclusive page range of a canvas and advances the counter: starting at 1
            /// with two files of FilesCount 1, the canvas gets 1 to 2 and the counter becomes 3.
            /// </summary>
            private static void SetPageNumbers(ReaderCanvas canvas, ref int lastPageNumber)
            {
                var firstPageNumber = lastPageNumber;
                var totalPages = canvas.Files.Sum(page => page.FilesCount);
                lastPageNumber = lastPageNumber + totalPages;
                canvas.SetPageNumbers(firstPageNumber, lastPageNumber - 1);
            }

            private static ComicsMath.Rectangle Transform(ComicsMath.Rectangle source, float pageWidth, int pageIndex)
            {
                // Only the horizontal axis is scaled: Left 0.2 and Width 0.4 with pageWidth 0.5
                // and pageIndex 1 give Left 0.6 and Width 0.2.
                return ComicsMath.Rectangle.ByWidhHeight(pageWidth*pageIndex + pageWidth*source.Left,
                    source.Top, source.Width*pageWidth, source.Height);
            }

            private static bool CanMerge(ReaderFile page1, ReaderFile page2)
            {
                return !page1.IsIsolated && !page2.IsIsolated;
            }

            /// <summary>
            /// Groups frames by page, joining a page with the next one when neither is isolated, as
            /// the merged canvases do.
            /// </summary>
            private static List<Frame> GetNormalizedFrames(PurchasedSingle single)
            {
                var frames = new List<Frame>();
                for (var i = 0; i < single.Pages.Count; i++)
                {
                    var page = single.Pages[i];
                    var pageFrames = single.Frames.Where(f => f.PageIndex == page.Index).ToList();
                    var nextPage = i < single.Pages.Count - 1 && !page.IsIsolated && !single.Pages[i + 1].IsIsolated
                        ? single.Pages[i + 1]
                        : null;

                    if (nextPage != null)
                    {
                        pageFrames.AddRange(single.Frames.Where(f => f.PageIndex == nextPage.Index));
                        i++;
                    }

                    // Clones are ordered by their own Number within each group and leave the
                    // frames in single.Frames untouched by the renumbering below.
                    frames.AddRange(pageFrames.Select(f => f.Clone()).OrderBy(f => f.Number));
                }
                // Numbers become a single sequence from 0 across the whole book, and ReaderFrame
                // takes its frame number from them.
                for (var i = 0; i < frames.Count; i++)
                {
                    frames[i].Number = i;
                }
                return frames;
            }
        }
    }
}
