// Stands in for Android's main (UI) thread and its Looper: one dedicated thread that runs queued work
// in order, with a SynchronizationContext so that awaits started on it resume on it. Xamarin.Forms'
// BeginInvokeOnMainThread and timers, the app's MainThread helper and all typed input go through it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Metrics;
using System.Threading;
using System.Threading.Tasks;

namespace EvdaLor.Host
{
    public sealed class MainLoop : IDisposable
    {
        private readonly BlockingCollection<(Action Action, bool Quiet)> queue = new BlockingCollection<(Action, bool)>();
        private readonly Thread thread;
        private readonly LoopContext context;
        private readonly List<Timer> timers = new List<Timer>();
        private int running;
        private long workDone;
        private long lastActivity = Stopwatch.GetTimestamp();
        private int offLoop;
        private readonly AsyncLocal<object> fromLoop;
        private readonly object marker = new object();

        public MainLoop(string name = "main")
        {
            context = new LoopContext(this);
            // Work started on the loop carries this value in its execution context wherever it runs
            // (Task.Run, continuations off the loop): while a thread runs such work, the loop isn't idle.
            fromLoop = new AsyncLocal<object>(OnFlow);
            thread = new Thread(Run) { IsBackground = true, Name = name };
            thread.Start();
        }

        /// <summary>Raised (on the loop) for an exception that escaped queued work or an async void method.</summary>
        public event Action<Exception> UnhandledException;

        public bool IsOnLoop => Thread.CurrentThread == thread;

        public SynchronizationContext Context => context;

        /// <summary>How many queued actions ran (not counting the host's own quiet ones).</summary>
        public long WorkDone => Interlocked.Read(ref workDone);

        /// <summary>Queues the action; it runs after everything queued before it.</summary>
        public void Post(Action action) => Post(action, quiet: false);

        private void Post(Action action, bool quiet)
        {
            if (!quiet)
                Touch();
            try
            {
                if (!queue.IsAddingCompleted)
                    queue.Add((action, quiet));
            }
            catch (InvalidOperationException)
            {
                // Stopped meanwhile.
            }
        }

        /// <summary>Runs the function on the loop without counting as the app's activity (the host
        /// looking at the screen).</summary>
        public T InvokeQuiet<T>(Func<T> func) => Invoke(func, quiet: true);

        /// <summary>Runs the action on the loop and waits for it (inline when already on the loop).</summary>
        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func) => Invoke(func, quiet: false);

        private T Invoke<T>(Func<T> func, bool quiet)
        {
            if (IsOnLoop)
                return func();
            var source = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { source.SetResult(func()); }
                catch (Exception ex) { source.SetException(ex); }
            }, quiet);
            return source.Task.GetAwaiter().GetResult();
        }

        /// <summary>Starts the asynchronous work on the loop; the task ends when the work does.</summary>
        public Task RunAsync(Func<Task> func)
        {
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async () =>
            {
                try { await func(); source.SetResult(true); }
                catch (Exception ex) { source.SetException(ex); }
            });
            return source.Task;
        }

        /// <summary>Calls the callback on the loop every interval for as long as it returns true
        /// (Device.StartTimer).</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            var due = interval < TimeSpan.Zero ? TimeSpan.Zero : interval;
            timer = new Timer(_ =>
            {
                Post(() =>
                {
                    bool again;
                    try { again = callback(); }
                    catch (Exception ex) { again = false; Report(ex); }
                    lock (timers)
                    {
                        if (again && !queue.IsAddingCompleted)
                        {
                            timer.Change(due, Timeout.InfiniteTimeSpan);
                            return;
                        }
                        timers.Remove(timer);
                    }
                    timer.Dispose();
                });
            });
            lock (timers)
                timers.Add(timer);
            timer.Change(due, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Waits until the loop is idle: nothing queued or running, no HTTP request of the process in
        /// flight, nothing posted for the quiet period, and the process nearly without CPU use over it
        /// (awaited work that runs elsewhere, e.g. on Task.Run threads, posts back when it ends). False
        /// when the timeout passes first.
        /// </summary>
        public bool WaitIdle(TimeSpan quiet, TimeSpan timeout)
        {
            if (IsOnLoop)
                throw new InvalidOperationException("WaitIdle can't be called on the main loop");
            var watch = Stopwatch.StartNew();
            var samples = new Queue<(TimeSpan At, TimeSpan Cpu)>();
            using (var process = Process.GetCurrentProcess())
            {
                while (watch.Elapsed < timeout)
                {
                    process.Refresh();
                    var now = watch.Elapsed;
                    var cpu = process.TotalProcessorTime;
                    samples.Enqueue((now, cpu));
                    while (samples.Count > 1 && now - samples.Peek().At > quiet)
                        samples.Dequeue();
                    var oldest = samples.Peek();
                    var cpuQuiet = now - oldest.At >= quiet - TimeSpan.FromMilliseconds(20) && (cpu - oldest.Cpu).TotalMilliseconds <= quiet.TotalMilliseconds * 0.15;

                    if (queue.Count == 0 && Volatile.Read(ref running) == 0 && WorkOffLoop == 0 && HttpActivity.ActiveRequests == 0 && cpuQuiet)
                    {
                        var sinceActivity = Stopwatch.GetElapsedTime(Math.Max(Interlocked.Read(ref lastActivity), HttpActivity.LastChange));
                        if (sinceActivity >= quiet)
                            return true;
                    }
                    Thread.Sleep(10);
                }
            }
            return false;
        }

        public void Dispose()
        {
            lock (timers)
            {
                foreach (var timer in timers)
                    timer.Dispose();
                timers.Clear();
            }
            queue.CompleteAdding();
            if (!IsOnLoop)
                thread.Join(TimeSpan.FromSeconds(5));
        }

        private void Touch() => Interlocked.Exchange(ref lastActivity, Stopwatch.GetTimestamp());

        private void OnFlow(AsyncLocalValueChangedArgs<object> args)
        {
            if (!args.ThreadContextChanged || Thread.CurrentThread == thread)
                return;
            if (args.CurrentValue == marker && args.PreviousValue != marker)
                Interlocked.Increment(ref offLoop);
            else if (args.PreviousValue == marker && args.CurrentValue != marker)
            {
                Interlocked.Decrement(ref offLoop);
                Touch();
            }
        }

        /// <summary>Threads running work started from the loop, now.</summary>
        public int WorkOffLoop => Math.Max(0, Volatile.Read(ref offLoop));

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            fromLoop.Value = marker;
            foreach (var (action, quiet) in queue.GetConsumingEnumerable())
            {
                if (quiet)
                {
                    try { action(); }
                    catch (Exception ex) { Report(ex); }
                    continue;
                }
                Interlocked.Exchange(ref running, 1);
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Report(ex);
                }
                finally
                {
                    // Work may have replaced the context (it shouldn't); the loop's own comes back.
                    if (SynchronizationContext.Current != context)
                        SynchronizationContext.SetSynchronizationContext(context);
                    Touch();
                    Interlocked.Increment(ref workDone);
                    Interlocked.Exchange(ref running, 0);
                }
            }
        }

        private void Report(Exception ex)
        {
            var handler = UnhandledException;
            if (handler != null)
                handler(ex);
            else
                Console.Error.WriteLine("[main loop] " + ex);
        }

        private sealed class LoopContext : SynchronizationContext
        {
            private readonly MainLoop loop;

            public LoopContext(MainLoop loop)
            {
                this.loop = loop;
            }

            public override void Post(SendOrPostCallback d, object state) => loop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => loop.Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>
    /// Counts the HTTP requests of the process in flight, from .NET's own "http.client.active_requests"
    /// meter (the app's Thrift client and image loads both go through .NET's HTTP stack).
    /// </summary>
    internal static class HttpActivity
    {
        private static readonly MeterListener listener;
        private static long active;
        private static long lastChange = Stopwatch.GetTimestamp();

        static HttpActivity()
        {
            listener = new MeterListener
            {
                InstrumentPublished = (instrument, l) =>
                {
                    if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                        l.EnableMeasurementEvents(instrument);
                }
            };
            listener.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Add(value));
            listener.SetMeasurementEventCallback<int>((instrument, value, tags, state) => Add(value));
            listener.Start();
        }

        public static long ActiveRequests => Math.Max(0, Interlocked.Read(ref active));

        public static long LastChange => Interlocked.Read(ref lastChange);

        /// <summary>Makes sure the listener runs before the first request.</summary>
        public static void Start()
        {
        }

        public static void Add(long delta)
        {
            Interlocked.Add(ref active, delta);
            Interlocked.Exchange(ref lastChange, Stopwatch.GetTimestamp());
        }
    }
}
