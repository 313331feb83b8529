/*
 * Static logging front end that formats each message with time, level and calling member, then
 * passes it to every registered ILogger. SetLoggers replaces the whole set, and Init calls each
 * logger's setup hook. CustomStorageLogger forwards every level to an ILoggerStorage such as
 * InMemoryLogStorage, which keeps a bounded, locked queue of recent lines. The static Debug writes
 * nothing, and ConsoleLogger's methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvdaLor.Const;
using Xamarin.Forms;
using FileAccess = System.IO.FileAccess;

namespace EvdaLor.Utils
{
    public static class Logger
    {
        public interface ILogger
        {
            void Initizlize();

            void Debug(string message);

            void Info(string message);

            void Error(string message);
        }

        public interface ILoggerStorage
        {
            void WriteMessage(string message);

            string GetLogAndClear();

            string GetLog();

            void ClearLog();
        }

        public class ConsoleLogger : ILogger
        {
            public void Initizlize()
            {
            }

            public void Info(string message)
            {
            }

            public void Error(string message)
            {
            }

            public void Debug(string message)
            {
            }
        }

        /// <summary>
        /// Keeps at most capacity messages and drops the oldest. Example: with capacity 100 the
        /// 101st write evicts the first; with capacity 0 or less every write is dropped at once.
        /// </summary>
        public class InMemoryLogStorage : ILoggerStorage
        {
            private readonly int capacity;
            private Queue<string> buffer = new Queue<string>();
            private readonly object locker = new object();

            public InMemoryLogStorage(int capacity = 100)
            {
                this.capacity = capacity;
            }

            /// <summary>
            /// Joins the messages with newlines, oldest first, then swaps in a new queue under the
            /// same lock, so no write can fall between the read and the clear.
            /// </summary>
            public string GetLogAndClear()
            {
                lock (this.locker)
                {
                    var result = string.Join("\n", buffer);
                    this.buffer = new Queue<string>();

                    return result;
                }
            }

            public string GetLog()
            {
                lock (this.locker)
                {
                    return string.Join("\n", buffer);
                }
            }

            public void ClearLog()
            {
                lock (this.locker)
                {
                    this.buffer = new Queue<string>();
                }
            }

            public void WriteMessage(string messge)
            {
                lock (this.locker)
                {
                    buffer.Enqueue(messge);
                    if (buffer.Count > capacity)
                    {
                        buffer.Dequeue();
                    }
                }
            }
        }

        /// <summary>
        /// Sends Debug, Info and Error alike to Storage, so stored lines differ only by the level
        /// text BuildMessage put in them.
        /// </summary>
        public class CustomStorageLogger : ILogger
        {
            public CustomStorageLogger(ILoggerStorage storage)
            {
                this.Storage = storage;
            }

            public ILoggerStorage Storage { get; }

            public void Initizlize()
            {
            }

            public void Debug(string message)
            {
                this.Storage.WriteMessage(message);
            }

            public void Info(string message)
            {
                this.Storage.WriteMessage(message);
            }

            public void Error(string message)
            {
                this.Storage.WriteMessage(message);
            }
        }
        
        /// <summary>
        /// Starts empty, so messages are dropped until SetLoggers is called.
        /// </summary>
        private static ILogger[] loggers = new ILogger[0];

        /// <summary>
        /// A call with no arguments sets an empty set; only an explicit null array falls back to a
        /// ConsoleLogger.
        /// </summary>
        public static void SetLoggers(params ILogger[] implementations)
        {
            loggers = implementations ?? new ILogger[] { new ConsoleLogger() };
        }

        /// <summary>
        /// Returns a list, copied at call time, of the registered loggers of type T.
        /// </summary>
        public static IEnumerable<T> GetLoggers<T>() where T : ILogger
        {
            return loggers.OfType<T>().ToList();
        }

        public static void Init()
        {
            if (loggers == null)
            {
                return;
            }

            foreach (var logger in loggers)
            {
                // Null entries in the array are skipped here and in each method that sends a
                // message.
                logger?.Initizlize();
            }
        }

        public static void LogGC()
        {
            if (loggers == null)
            {
                return;
            }

            // Sends the managed heap size from GC.GetTotalMemory, without forcing a collection, at
            // Debug level with an empty caller name.
            var message = BuildMessage("GC", string.Empty, GC.GetTotalMemory(false).ToString());
            foreach (var logger in loggers)
            {
                logger?.Debug(message);
            }
        }

        public static void Debug(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerMember = null)
        {
        }

        public static void Info(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerMember = null)
        {
            if (loggers == null)
            {
                return;
            }

            message = BuildMessage("INFO", callerMember, message);
            foreach (var logger in loggers)
            {
                logger?.Info(message);
            }
        }

        public static void Error(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerMember = null)
        {
            if (loggers == null)
            {
                return;
            }

            message = BuildMessage("ERROR", callerMember, message);
            foreach (var logger in loggers)
            {
                logger?.Error(message);
            }
        }

        public static void Error(Exception exception, [System.Runtime.CompilerServices.CallerMemberName] string callerMember = null)
        {
            if (loggers == null)
            {
                return;
            }

            // Logs the full exception text, including the stack trace and inner exceptions.
            var message = BuildMessage("ERROR", callerMember, exception.ToString());
            foreach (var logger in loggers)
            {
                logger?.Error(message);
            }
        }

        /// <summary>
        /// DateTime.Now is formatted with the current culture, so the time text differs between
        /// devices. Example: ("INFO", "Load", "ok") gives the local time, then "INFO Load:", a tab
        /// and " ok".
        /// </summary>
        private static string BuildMessage(string level, string caller, string message)
        {
            return $"{DateTime.Now} {level} {caller}:\t {message}";
        }
    }
}
