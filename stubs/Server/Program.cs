// Stands in for the EvdaLor backend: the program. `dotnet run --project stubs/Server [-- --port N]
// [--catalog FILE]` serves the API at http://127.0.0.1:5180/api/ until Ctrl+C.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace EvdaLor.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = BackendServer.DefaultPort;
            string catalog = null;
            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                string Value() => arg.Contains('=') ? arg.Substring(arg.IndexOf('=') + 1) : (++i < args.Length ? args[i] : null);
                if (arg == "--port" || arg.StartsWith("--port="))
                {
                    if (!int.TryParse(Value(), out port) || port < 0 || port > 65535)
                    {
                        Console.Error.WriteLine("--port takes a port number (0 for a free one)");
                        return 2;
                    }
                }
                else if (arg == "--catalog" || arg.StartsWith("--catalog="))
                    catalog = Value();
                else
                {
                    Console.Error.WriteLine($"Unknown argument {arg}. Usage: Server [--port N] [--catalog FILE]");
                    return 2;
                }
            }

            using (var server = BackendServer.Start(port, catalog))
            {
                Console.WriteLine($"EvdaLor backend stand-in: API {server.ApiUrl}, images {server.BaseUrl}images/ (Ctrl+C stops it)");
                using (var stop = new ManualResetEventSlim())
                using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, signal => { signal.Cancel = true; stop.Set(); }))
                {
                    Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                    stop.Wait();
                }
            }
            return 0;
        }
    }
}
