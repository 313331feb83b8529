/*
 * Tracks the reader's position across a comic as an index into a flat frame list, stored in a
 * shared ReadingState. The current canvas and frame are derived from that index. Each move updates
 * the index, then calls UpdateState to copy the frame and page numbers and mark the comic read. In
 * page mode every move lands on the target canvas's last frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.DataModel;

namespace EvdaLor.Models.Reader
{
    class ReadingManager : IReadingManager
    {
        private readonly List<ReaderCanvas> canvases;
        private readonly List<ReaderFrame> frames;
        private readonly ReadingState state;

        public ReadingManager(List<ReaderCanvas> canvases, List<ReaderFrame> frames, ReadingState state)
        {
            if (canvases.Count == 0) throw new InvalidOperationException("No pages");
            if (frames.Count == 0) throw new InvalidOperationException("No frames");

            this.canvases = canvases;
            this.frames = frames;
            this.state = state;

            // A fully read comic restarts at the first frame but stays marked as read.
            if (state.ReadingPercents == 100)
            {
                state.IsRead = true;
                state.FrameIndex = 0;
            }

            UpdateState();
        }

        public bool ChangeMode(ReaderReadMode mode, float x, float y)
        {
            if (state.ReadMode == mode) return false;

            // Focused mode jumps to the frame nearest the point (x, y); page mode jumps to the
            // last frame of the current canvas.
            state.FrameIndex = mode == ReaderReadMode.Focused ? Canvas.GetFrame(x, y).Index : Canvas.LastFrame.Index;
            state.ReadMode = mode;

            UpdateState();
            return true;
        }

        public bool GoNext()
        {
            if (state.ReadMode == ReaderReadMode.Focused)
            {
                var index = Frame.Index + 1;
                // For example, with 10 frames and FrameIndex 9, index becomes 10 and the move is
                // refused without changing state.
                if (index >= frames.Count) return false;
                state.FrameIndex = index;
            }
            else
            {
                var index = Canvas.Index + 1;
                if (index >= canvases.Count) return false;
                state.FrameIndex = canvases[index].LastFrame.Index;
            }

            UpdateState();
            return true;
        }

        public bool GoBack()
        {
            if (state.ReadMode == ReaderReadMode.Focused)
            {
                var index = Frame.Index - 1;
                if (index < 0) return false;
                state.FrameIndex = index;
            }
            else
            {
                var index = Canvas.Index - 1;
                if (index < 0) return false;
                state.FrameIndex = canvases[index].LastFrame.Index;
            }

            UpdateState();
            return true;
        }

        public DisplayState Display
        {
            get
            {
                var canvas = frames[state.FrameIndex].Canvas;
                // Neighbour canvases are null at either end of the list.
                var next = (canvas.Index + 1 < canvases.Count) ? canvases[canvas.Index + 1] : null;
                var prev = (canvas.Index > 0) ? canvases[canvas.Index - 1] : null;

                return new DisplayState(canvas, next, prev, state);
            }
        }

        private ReaderCanvas Canvas { get { return frames[state.FrameIndex].Canvas; } }
        private ReaderFrame Frame { get { return frames[state.FrameIndex]; } }

        private void UpdateState()
        {
            state.FrameNumber = Frame.FrameNumber;
            state.PageNumber = Frame.PageNumber;

            // Reaching the last canvas in any mode, or the last frame in focused mode, sets
            // IsRead; nothing here clears it.
            if (Canvas == canvases[canvases.Count - 1] ||
                (state.ReadMode == ReaderReadMode.Focused && state.FrameIndex == frames.Count - 1))
            {
                state.IsRead = true;
            }
        }
    }
}
