/*
 * Buffers log messages in memory and appends them to log.txt on external storage in batches.
 * Debug, Info and Error all add to the same list under a lock. Initizlize starts an UpdateChecker
 * with a 10-second interval that calls OnNeedWrite, which swaps the list for an empty one and
 * writes out the old batch. An interlocked flag keeps a second flush from starting while one is
 * still writing. Nothing reaches the file until Initizlize has been called.
 */
using System.Collections.Generic;
using System.Threading;
using Android.OS;
using EvdaLor.Utils;
using System;
using System.IO;
using Logger = EvdaLor.Utils.Logger;
using Environment = Android.OS.Environment;

namespace EvdaLor.Droid.Infrastructure.Loggers
{
    class FileLogger : Logger.ILogger
    {
        private const int Busy = 1;
        private const int Free = 0;

        private UpdateChecker timer;
        private readonly string logPath;
        private int state;

        private List<string> messages = new List<string>();
        private readonly object sync = new object();

        public FileLogger()
        {
            // The log folder is created at construction if it is missing.
            var path = Environment.ExternalStorageDirectory.AbsolutePath;
            var file = Path.Combine(path, "android", "data", "com.bubble.club");
            if (!Directory.Exists(file))
            {
                Directory.CreateDirectory(file);
            }
            logPath = Path.Combine(file, "log.txt");
        }

        public void Initizlize()
        {
            // Repeated calls reuse the existing checker instead of creating another one.
            timer = timer ?? new UpdateChecker(TimeSpan.FromSeconds(10), OnNeedWrite);
            timer.StartAutoUpdate(-1);
        }

        public void Debug(string message)
        {
            try
            {
                // Any failure while buffering is swallowed, so logging never throws back to the
                // caller.
                lock (sync) messages.Add(message);
            }
            catch (System.Exception)
            {
            }
        }

        public void Info(string message)
        {
            try
            {
                lock (sync) messages.Add(message);
            }
            catch (System.Exception)
            {
            }
        }

        public void Error(string message)
        {
            try
            {
                lock (sync) messages.Add(message);
            }
            catch (System.Exception)
            {
            }
        }

        private void OnNeedWrite()
        {
            // Exchange returns the previous state; if a flush is already running, this one returns
            // and the messages wait for the next tick.
            if (Interlocked.Exchange(ref state, Busy) != Free)
                return;

            var newMessages = new List<string>();
            List<string> oldMessages;
            // The swap happens under the lock, so no Add can land in the batch being written. The
            // file write happens outside it, so callers are not blocked by disk I/O.
            lock (sync) oldMessages = Interlocked.Exchange(ref messages, newMessages);

            try
            {
                if (oldMessages.Count > 0)
                {
                    WriteToFile(oldMessages);
                }
            }
            finally
            {
                // The flag is reset whether or not the write succeeds, so later flushes still run.
                state = Free;
            }
        }

        void WriteToFile(IEnumerable<string> lines)
        {
            // Opens the file in append mode once per batch.
            using (var file = new StreamWriter(logPath, true))
            {
                foreach (var item in lines)
                {
                    file.WriteLine(item);
                }
            }
        }
    }
}
