/*
 * Holds one frame of a canvas: its page and frame numbers, its rectangle, and its Index, which
 * ReadingManager uses as the frame's position in its flat frame list.
 */
using System;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public class ReaderFrame
    {
        /// <summary>
        /// Frames built without a rectangle get Rectangle.Default.
        /// </summary>
        public ReaderFrame(int pageNumber, int frameNumber, int index, ReaderCanvas canvas)
        {
            PageNumber = pageNumber;
            FrameNumber = frameNumber;
            Rectangle = Rectangle.Default;
            Canvas = canvas;
            Index = index;
        }

        public ReaderFrame(int pageNumber, int frameNumber, int index, Rectangle rectangle, ReaderCanvas canvas)
        {
            PageNumber = pageNumber;
            FrameNumber = frameNumber;
            Rectangle = rectangle;
            Canvas = canvas;
            Index = index;
        }

        /// <summary>
        /// Must equal the frame's position in the list given to ReadingManager, which steps from
        /// frame to frame by Index plus or minus one.
        /// </summary>
        public int Index { get; private set; }
        public ReaderCanvas Canvas { get; private set; }
        public Rectangle Rectangle { get; private set; }

        public int PageNumber { get; private set; }
        public int FrameNumber { get; private set; }
    }
}
