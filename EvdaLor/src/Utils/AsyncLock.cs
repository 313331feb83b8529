/*
 * Provides a mutual-exclusion lock that can be awaited, built on a SemaphoreSlim with one slot.
 * LockAsync gives back a Releaser, and disposing that Releaser frees the slot, so callers write
 * using (await x.LockAsync()) { ... }.
 */
using System.Threading;
using System.Threading.Tasks;

namespace EvdaLor.Utils
{
    public class AsyncLock
    {
        public struct Releaser : System.IDisposable
        {
            private readonly AsyncLock toRelease;

            internal Releaser(AsyncLock toRelease)
            {
                this.toRelease = toRelease;
            }

            public void Dispose()
            {
                // A default Releaser has no owner, so disposing it does nothing.
                if (toRelease != null)
                    toRelease.semaphore.Release();
            }
        }

        private readonly SemaphoreSlim semaphore;
        private readonly Task<Releaser> releaser;

        public AsyncLock()
        {
            semaphore = new SemaphoreSlim(1);
            // One completed task is reused for every uncontended acquire, so the fast path
            // allocates nothing.
            releaser = Task.FromResult(new Releaser(this));
        }

        public Task<Releaser> LockAsync()
        {
            var wait = semaphore.WaitAsync();
            // The slot was free and has been taken synchronously.
            if (wait.IsCompleted)
                return releaser;
            // When contended, the Releaser is created in a continuation once the wait finishes.
            // ExecuteSynchronously runs it on the thread that completes the wait.
            return wait.ContinueWith((_, state) => new Releaser((AsyncLock) state),
                this, CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
