using System;
using EvdaLor.DataModel;

namespace EvdaLor.Models.Reader
{
    /// <summary>
    /// One downloaded page file as the reader sees it. A file can hold more than one printed page
    /// (FilesCount), so its PageNumber follows on from the file before it.
    /// </summary>
    public class ReaderFile
    {
        private readonly Page page;
        private readonly Action<ReaderFile> download;

        /// <summary>
        /// download is asked to fetch this file first when the reader needs it.
        /// </summary>
        public ReaderFile(Page page, ReaderFile prev, Action<ReaderFile> download)
        {
            this.page = page;
            this.download = download;
            PageNumber = prev == null ? 1 : prev.PageNumber + prev.FilesCount;
        }

        /// <summary>
        /// The page's Index in the single, which frames and hidden objects refer to.
        /// </summary>
        public int Index => page.Index;

        /// <summary>
        /// First printed page number of this file, starting at 1.
        /// </summary>
        public int PageNumber { get; }

        /// <summary>
        /// Printed pages in this file; a file with no count holds one page.
        /// </summary>
        public int FilesCount => page.PagesCount > 0 ? page.PagesCount : 1;

        public bool IsIsolated => page.IsIsolated;

        public bool IsDownloaded => page.IsDownloaded;

        /// <summary>
        /// The file's name in the file repository, null until it is downloaded.
        /// </summary>
        public string LocalPath => page.LocalPath;

        public ReaderCanvas Canvas { get; private set; }

        /// <summary>
        /// Position of this file in its canvas: 0 for the left page of a spread, 1 for the right.
        /// </summary>
        public int InCanvasIndex { get; private set; }

        public void SetCanvas(ReaderCanvas canvas, int inCanvasIndex)
        {
            Canvas = canvas;
            InCanvasIndex = inCanvasIndex;
        }

        /// <summary>
        /// Puts this file at the head of the download queue; once it is stored its canvas is told
        /// through UpdateSources.
        /// </summary>
        public void ForceDownload()
        {
            download?.Invoke(this);
        }

        public override string ToString()
        {
            return string.Format("index={0}; pageNumber={1}; files={2}; downloaded={3}", Index, PageNumber, FilesCount, IsDownloaded);
        }
    }
}
