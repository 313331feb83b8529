/*
 * Tracks download-style progress as a bindable object. The current and total counts, a ratio and a
 * state all raise change notifications. Updates arrive as ProgressArgs through IProgress, where -1
 * or NoChange leaves a field as it is, and each report is announced through a ProgressReported
 * event queued via MainThread.
 */
using System;
using EvdaLor.Mvvm;

namespace EvdaLor.Utils
{
    public struct ProgressArgs
    {
        public readonly int Total;
        public readonly int Current;
        public readonly ProgressState State;

        /// <summary>
        /// The defaults make an argument that changes nothing, so callers fill in only the fields
        /// they want to update.
        /// </summary>
        public ProgressArgs(int current = -1, int total = -1, ProgressState state = ProgressState.NoChange)
        {
            Total = total;
            Current = current;
            State = state;
        }

        public static readonly ProgressArgs Complete = new ProgressArgs(-1, -1, ProgressState.Complete);
    }

    public class ProgressReporter : ObservableObject, IProgress<ProgressArgs>
    {
        private int total;
        private int current;
        private double progress;
        private ProgressState state;

        /// <summary>
        /// True while the progress is paused or running, or in any other state except Complete and
        /// None.
        /// </summary>
        public bool ShowControl => (State != ProgressState.Complete && State != ProgressState.None);

        public ProgressReporter(int downloaded, int total)
        {
            Total = total;
            Current = downloaded;
            // Floating-point division, so a zero Total gives NaN or Infinity rather than an
            // exception. For example, downloaded 30 of 120 gives 0.25 and the Paused state.
            Progress = (double) Current/Total;

            // Completion needs a non-zero total. A 0 of 0 download starts as None, not Complete.
            if (Current == Total && Total != 0)
                State = ProgressState.Complete;
            else if (Current != 0)
                State = ProgressState.Paused;
            else
                State = ProgressState.None;
        }

        public int Total
        {
            get { return total; }
            set { SetProperty(ref total, value); }
        }

        public int Current
        {
            get { return current; }
            set { SetProperty(ref current, value); }
        }

        public double Progress
        {
            get { return progress; }
            set { SetProperty(ref progress, value); }
        }

        public ProgressState State
        {
            get { return state; }
            set
            {
                // The flags derived from State carry no notifications of their own. They are
                // announced here whenever State changes.
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged(nameof(State));
                    OnPropertyChanged(nameof(InProgress));
                    OnPropertyChanged(nameof(Completed));
                    OnPropertyChanged(nameof(IsPaused));
                    OnPropertyChanged(nameof(ShowControl));
                }
            }
        }

        public bool InProgress => State == ProgressState.InProgress;

        public bool Completed => State == ProgressState.Complete;

        public bool IsPaused => State == ProgressState.Paused;

        public void Report(ProgressArgs args)
        {
            // The state is applied before the counts, so subscribers to State may still see the
            // old numbers.
            State = args.State == ProgressState.NoChange ? State : args.State;
            if (args.Total != -1)
                Total = args.Total;
            if (args.Current != -1)
                Current = args.Current;
            // Progress is recomputed on every report, even one that changes no counts.
            Progress = (double) Current/Total;
            // The event is not raised inline. It is handed to MainThread.Enqueue, and subscribers
            // run when the queued action runs.
            MainThread.Enqueue(() => ProgressReported?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler ProgressReported;
    }
}
