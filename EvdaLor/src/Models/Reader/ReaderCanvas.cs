/*
 * Represents one displayed canvas built from one or more files, and acts as the composite key
 * whose subkeys are those files. Canvases form a doubly linked chain through PrevKey and NextKey,
 * which is set up as each new canvas is constructed with its predecessor. The canvas holds its
 * frames and hidden objects and answers hit tests against them. Once every file reports that it is
 * downloaded, it raises Downloaded on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;
using EvdaLor.Utils;

namespace EvdaLor.Models.Reader
{
    public class ReaderCanvas : ICompositeKey<ReaderFile>, IOrdered<ReaderCanvas>, INotifyDownloaded
    {
        public ReaderCanvas(int index, ReaderFile[] files, ReaderCanvas prev)
        {
            Index = index;
            Frames = new List<ReaderFrame>();
            HiddenObjects = new List<HiddenObject>();
            Files = files;

            // Each file learns its owning canvas and its position within Files.
            for (int i = 0; i < Files.Length; i++)
            {
                Files[i].SetCanvas(this, i);
            }
            // Linking happens here, so the previous canvas must be constructed first; the first
            // canvas passes null and keeps PrevKey null.
            if (prev != null)
            {
                PrevKey = prev;
                PrevKey.AddNext(this);
            }
        }

        public ReaderCanvas(int index, ReaderFile file, ReaderCanvas prev) : this(index, new[] {file}, prev)
        {}

        public void AddNext(ReaderCanvas next)
        {
            NextKey = next;
        }

        public int Index { get; private set; }
        public ReaderFile[] Files { get; private set; }
        public int[] PageNumbers { get; private set; }
        public List<ReaderFrame> Frames { get; private set; }
        public List<HiddenObject> HiddenObjects { get; private set; }

        public string PageNumbersString { get; set; }

        public void SetPageNumbers(int firstPageNumber, int lastPageNumber)
        {
            PageNumbers = new int[lastPageNumber - firstPageNumber + 1];
            PageNumbersString = (lastPageNumber - firstPageNumber) != 1
                ? firstPageNumber.ToString()
                : string.Format("{0} - {1}", firstPageNumber, lastPageNumber);
            for (int i = 0; i <= (lastPageNumber - firstPageNumber); i++)
            {
                PageNumbers[i] = firstPageNumber + i;
            }
        }

        public bool IsDownloaded
        {
            get { return Files.All(p => p.IsDownloaded); }
        }

        public event EventHandler Downloaded;

        /// <summary>
        /// Assumes Frames is non-empty; with no frames the indexer throws.
        /// </summary>
        public ReaderFrame LastFrame
        {
            get { return Frames[Frames.Count - 1]; }
        }

        /// <summary>
        /// Scans linearly for the frame with the smallest Rectangle.DistanceTo value; the strict
        /// less-than keeps the earliest frame on ties, and null is returned when Frames is empty.
        /// </summary>
        public ReaderFrame GetFrame(float x, float y)
        {
            var minDistance = Double.MaxValue;
            ReaderFrame minFrame = null;
            foreach (var frame in Frames)
            {
                var distance = frame.Rectangle.DistanceTo(x, y);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    minFrame = frame;
                }
            }
            return minFrame;
        }

        /// <summary>
        /// Only objects not yet found are considered, and the first whose rectangle distance is
        /// under 0.001 is returned, or null.
        /// </summary>
        public HiddenObject GetObject(float x, float y)
        {
            return HiddenObjects
                .Where(h => h.WasFound == false)
                .FirstOrDefault(hidden => hidden.InCanvasRectangle.DistanceTo(x, y) < 0.001);
        }

        public ReaderFile[] Subkeys { get { return Files; } }

        /// <summary>
        /// Does nothing until all files are downloaded; the event is then raised later through
        /// MainThread.Enqueue, and the handler is read only when the queued action runs, so a
        /// handler removed in between is not called.
        /// </summary>
        public void UpdateSources()
        {
            if (IsDownloaded)
            {
                MainThread.Enqueue(()=>
                {
                    if (Downloaded != null)
                        Downloaded(this, EventArgs.Empty);
                });
            }
        }

        public void ForceDownload()
        {
            foreach (var file in Files)
            {
                file.ForceDownload();
            }
        }

        public ReaderCanvas NextKey { get; private set; }
        public ReaderCanvas PrevKey { get; private set; }

        public override string ToString()
        {
            return
                string.Format("index={0}; frames={1}; pages=[", Index, Frames.Count)
                + string.Join("; ", Files.Select(f => f.ToString())) + "]";
        }
    }
}
