/*
 * Forwards actions to a platform-supplied IMainThread so shared code can queue work for the main
 * thread. Initialize must be called before Enqueue or EnqueueAsync, which use the stored instance
 * directly.
 */
using System;
using System.Threading.Tasks;

namespace EvdaLor.Utils
{
    public static class MainThread
    {
        public interface IMainThread
        {
            void Enqueue(Action action);

            Task EnqueueAsync(Action action);
        }

        private static IMainThread native;

        public static void Initialize(IMainThread mainThread)
        {
            native = mainThread;
        }

        public static void Enqueue(Action action)
        {
            native.Enqueue(action);
        }

        public static Task EnqueueAsync(Action action)
        {
            return native.EnqueueAsync(action);
        }
    }
}
