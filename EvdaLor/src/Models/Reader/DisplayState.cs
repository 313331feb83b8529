/*
 * Describes one reader screen (the current, next and previous canvases, the reading state and the
 * frame it points at) and turns the step from an older state into a queue of reader actions. The
 * queue is built by priority: a consumed hidden object yields just its consume action, and a
 * page-mode change reloads all three canvases. Otherwise zooms, a swipe and neighbour reloads are
 * queued in the order the player must run them. With no older state, Setup loads everything from
 * scratch.
 */
using System.Collections.Generic;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public class DisplayState
    {
        /// <summary>
        /// Set only through the copying constructor; when present, the transition is just the
        /// consume animation and nothing else is compared.
        /// </summary>
        private readonly HiddenObject consumedObject;

        /// <summary>
        /// Copies every canvas and the reading state from old, so the new state differs only by the
        /// object being consumed.
        /// </summary>
        public DisplayState(DisplayState old, HiddenObject consumedObject)
            : this(old.CurrentCanvas, old.NextCanvas, old.PrevCanvas, old.State)
        {
            this.consumedObject = consumedObject;
        }

        public DisplayState(
            ReaderCanvas currentCanvas, 
            ReaderCanvas nextCanvas, 
            ReaderCanvas prevCanvas, 
            ReadingState state)
        {
            CurrentCanvas = currentCanvas;
            NextCanvas = nextCanvas;
            PrevCanvas = prevCanvas;
            this.State = state;
            // Single throws unless exactly one frame of the current canvas has the state's
            // FrameIndex.
            this.Frame = currentCanvas.Frames.Single(f => f.Index == state.FrameIndex);
            this.Mode = state.ReadMode;
            this.PageMode = state.PageMode;
        }

        public ReaderReadMode Mode { get; }
        public ReaderPageMode PageMode { get; set; }

        public ReaderCanvas CurrentCanvas { get; }

        public ReaderCanvas NextCanvas { get; }

        public ReaderCanvas PrevCanvas { get; }

        public ReadingState State { get; }

        public ReaderFrame Frame { get; }

        public string PageNumber => CurrentCanvas.PageNumbersString;

        public int[] GetPageNumbers()
        {
            return CurrentCanvas.PageNumbers;
        }

        public Queue<IReaderAction> GetActionsFormOldState(IActionsFactory factory, DisplayState old)
        {
            if (old == null)
            {
                return Setup(factory);
            }
            var queue = new Queue<IReaderAction>();
            // Checked first, so consuming an object never also triggers zooming or reloading.
            if (consumedObject != null)
            {
                queue.Enqueue(factory.CounsumeHiddenObject(consumedObject));
                return queue;
            }
            // A page-mode change reloads the current canvas before zooming and only then refills
            // the neighbours, with no swipe.
            if (old.PageMode != PageMode)
            {
                queue.Enqueue(factory.LoadSource(CurrentCanvas, SourceTarget.Current));
                queue.Enqueue(factory.Zoom(animate: true, checkBouds: true, targetArea: Mode == ReaderReadMode.Focused ? Frame.Rectangle : Rectangle.Default));
                queue.Enqueue(factory.LoadSource(NextCanvas, SourceTarget.Next));
                queue.Enqueue(factory.LoadSource(PrevCanvas, SourceTarget.Previous));
                return queue;
            }
            if (old.Mode != Mode)
            {
                queue.Enqueue(factory.Zoom(
                    animate: true, 
                    checkBouds: true, 
                    targetArea: Mode == ReaderReadMode.Focused ? Frame.Rectangle : Rectangle.Default));
            }
            // Zooming back to the whole page happens before the swipe; if the mode also changed,
            // both zooms are queued.
            if (CurrentCanvas != old.CurrentCanvas)
            {
                queue.Enqueue(factory.Zoom(
                    animate: true, 
                    checkBouds: true, 
                    targetArea: Rectangle.Default));
            }

            foreach (var action in SwipeCanvas(old, factory))
            {
                queue.Enqueue(action);
            }

            // After any swipe, focused mode zooms into the state's frame on the new canvas.
            if (Mode == ReaderReadMode.Focused)
            {
                queue.Enqueue(factory.Zoom(animate: true, checkBouds: true, targetArea: Frame.Rectangle));
            }

            foreach (var action in LoadCanvas(old, factory))
            {
                queue.Enqueue(action);
            }

            return queue;
        }

        private IEnumerable<IReaderAction> SwipeCanvas(DisplayState old, IActionsFactory factory)
        {
            if (this.CurrentCanvas == old.CurrentCanvas)
            {
                yield break;
            }
            var isForward = old.CurrentCanvas.Index < CurrentCanvas.Index;
            // For a jump, the target canvas is first loaded into the neighbour slot the swipe will
            // bring in. Example: moving from index 2 to 5 loads canvas 5 as Next, then swipes
            // forward.
            if (System.Math.Abs(old.CurrentCanvas.Index - CurrentCanvas.Index) > 1)
            {
                yield return factory.LoadSource(CurrentCanvas, isForward ? SourceTarget.Next : SourceTarget.Previous);
            }
            yield return factory.Swipe(isForward);
        }

        private IEnumerable<IReaderAction> LoadCanvas(DisplayState old, IActionsFactory factory)
        {
            if (this.CurrentCanvas == old.CurrentCanvas)
            {
                yield break;
            }
            // After a one-step move only the slot in the direction of travel is refilled; a longer
            // jump, such as 5 back to 2, refills both Previous and Next.
            if (old.CurrentCanvas.Index < CurrentCanvas.Index)
            {
                yield return factory.LoadSource(NextCanvas, SourceTarget.Next);
                if (CurrentCanvas.Index - old.CurrentCanvas.Index > 1)
                {
                    yield return factory.LoadSource(PrevCanvas, SourceTarget.Previous);
                }
            }
            else
            {
                yield return factory.LoadSource(PrevCanvas, SourceTarget.Previous);
                if (old.CurrentCanvas.Index - CurrentCanvas.Index > 1)
                {
                    yield return factory.LoadSource(NextCanvas, SourceTarget.Next);
                }
            }
        }

        private Queue<IReaderAction> Setup(IActionsFactory factory)
        {
            var queue = new Queue<IReaderAction>();
            queue.Enqueue(factory.LoadSource(CurrentCanvas, SourceTarget.Current));
            // Focused mode animates the first zoom onto the frame; otherwise the whole page is
            // shown without animation.
            queue.Enqueue(Mode == ReaderReadMode.Focused 
                ? factory.Zoom(animate: true, checkBouds: true, targetArea: Frame.Rectangle)
                : factory.Zoom(animate: false, checkBouds: true, targetArea: Rectangle.Default));
            queue.Enqueue(factory.LoadSource(NextCanvas, SourceTarget.Next));
            queue.Enqueue(factory.LoadSource(PrevCanvas, SourceTarget.Previous));
            return queue;
        }
    }
}
