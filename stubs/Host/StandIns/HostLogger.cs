// Stands in for the Android head's loggers (LogcatLogger, set by SplashActivity): the app's log goes to
// host.log in the data folder; errors also go to standard error, so a failing job shows why.
using System;
using System.IO;
using EvdaLor.Utils;

namespace EvdaLor.Host.StandIns
{
    internal sealed class HostLogger : Logger.ILogger
    {
        private readonly string path;
        private readonly bool errorsToConsole;
        private readonly object gate = new object();

        public HostLogger(string path, bool errorsToConsole)
        {
            this.path = path;
            this.errorsToConsole = errorsToConsole;
        }

        public event Action<string> ErrorLogged;

        public void Initizlize()
        {
        }

        public void Debug(string message) => Write("D", message);

        public void Info(string message) => Write("I", message);

        public void Error(string message)
        {
            Write("E", message);
            if (errorsToConsole)
                Console.Error.WriteLine("[app error] " + message);
            ErrorLogged?.Invoke(message);
        }

        private void Write(string level, string message)
        {
            try
            {
                lock (gate)
                    File.AppendAllText(path, $"{DateTime.Now:HH:mm:ss.fff} {level} {message}{Environment.NewLine}");
            }
            catch (IOException)
            {
            }
        }
    }
}
