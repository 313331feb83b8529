using System;
using System.Threading.Tasks;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Runs actions on the UI thread through Forms' dispatcher.
    /// </summary>
    class MainThreadHelper : MainThread.IMainThread
    {
        public void Enqueue(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>
        /// Completes once the action has run on the UI thread, with its exception if it threw.
        /// </summary>
        public Task EnqueueAsync(Action action)
        {
            var tcs = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }
    }
}
