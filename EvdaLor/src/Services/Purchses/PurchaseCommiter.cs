/*
 * Sends purchase results to a commit function one at a time from a single background loop. The
 * loop starts on the first Enque and then keeps waiting for new items. A result whose commit
 * returns false is set aside. Every five minutes a timer puts the set-aside results back into the
 * queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvdaLor.Services.Purchses
{
    class PurchaseCommiter
    {
        private readonly Func<PurchaseResult, Task<bool>> commitTask;
        private bool isStated;

        private readonly BlockingCollection<PurchaseResult> queue =
            new BlockingCollection<PurchaseResult>(new ConcurrentQueue<PurchaseResult>());

        readonly List<PurchaseResult> failed = new List<PurchaseResult>();

        public PurchaseCommiter(Func<PurchaseResult, Task<bool>> commitTask)
        {
            this.commitTask = commitTask;

            Xamarin.Forms.Device.StartTimer(TimeSpan.FromMinutes(5), FailedTimerCallback);
        }

        public void Enque(PurchaseResult purchaseResult)
        {
            queue.Add(purchaseResult);

            // Double-checked under the queue's lock so that only one Process loop is ever started.
            if (!isStated)
            {
                lock (queue)
                {
                    if (!isStated)
                    {
                        Task.Factory.StartNew(Process);
                    }
                    isStated = true;
                }
            }
        }

        bool FailedTimerCallback()
        {
            foreach (var failedResult in failed)
            {
                Enque(failedResult);
            }
            failed.Clear();
            // Returning true keeps the platform timer repeating.
            return true;
        }

        private async void Process()
        {
            // This blocks waiting for items; the collection is never marked complete, so the loop
            // keeps running.
            foreach (var purchaseResult in queue.GetConsumingEnumerable())
            {                
                if (!await commitTask.Invoke(purchaseResult))
                {
                    failed.Add(purchaseResult);
                }
            }
        }
    }
}
