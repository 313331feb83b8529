/*
 * Plays DisplayState transitions one at a time, always moving from the last finished state to the
 * newest requested one, so states added during playback collapse into a single jump. currState
 * acts as a lock: AddSate enters the loop only when it swaps null for nextState, and the running
 * loop keeps picking up nextState until it catches up. TryForceActions speeds up the action in
 * progress and every later one until then.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace EvdaLor.Models.Reader
{
    public class DisplayStatePlayer : IDisposable
    {
        private readonly IActionsFactory factory;
        private bool isStoped;
        private bool isForcing;
        private DisplayState lastState;
        private DisplayState nextState;
        private DisplayState currState;
        private IReaderAction currentAction;

        public DisplayStatePlayer(IActionsFactory factory)
        {
            this.factory = factory;
        }

        public void Start()
        {
            isStoped = false;
        }

        public void Stop()
        {
            isStoped = true;
        }

        public bool InProgress => currState != null;

        public async void AddSate(DisplayState state)
        {
            if (isStoped)
            {
                return;
            }
            nextState = state;
            // A caller that finds currState non-null returns at once; the loop already running
            // sees the new nextState after its current play.
            while (Interlocked.CompareExchange(ref currState, nextState, null) == null)
            {
                if (isStoped)
                {
                    currState = null;
                    return;
                }
                await Play(lastState, currState);
                lastState = currState;
                currState = null;
                // isForcing stays set until the player has caught up with the newest state.
                if (lastState == nextState)
                {
                    isForcing = false;
                    break;
                }
            }
        }

        public bool TryForceActions()
        {
            if (isForcing || currState == null)
            {
                return false;
            }
            isForcing = true;
            currentAction?.Force();
            return true;
        }

        private async Task Play(DisplayState from, DisplayState to)
        {
            foreach (var action in to.GetActionsFormOldState(factory, from))
            {
                if (isStoped)
                {
                    return;
                }

                // While forcing, each remaining action is forced before it starts, so for example
                // a zoom runs with zero duration.
                if (isForcing)
                {
                    action.Force();
                }

                currentAction = action;
                await currentAction.Execute();
                currentAction = null;
            }
        }

        public void Dispose()
        {
            isStoped = true;
        }
    }
}
