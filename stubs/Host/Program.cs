// The start on this machine (`dotnet run --project stubs/Host`, with the backend stand-in running): builds
// the app as MainActivity does (HostedApp), prints the screen whenever what it shows changes, and reads
// typed input in place of touch, a line each: tap TEXT, type PLACEHOLDER TEXT, back, show, quit.
using System;
using System.Threading;
using EvdaLor.Host.Rendering;

namespace EvdaLor.Host
{
    public static class Program
    {
        private static readonly object output = new object();
        private static string lastShown;

        public static int Main(string[] args)
        {
            HostSettings settings;
            try
            {
                settings = HostSettings.FromEnvironment();
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 2;
            }

            Console.WriteLine($"EvdaLor host: {settings.Platform} {(settings.IsTablet ? "tablet" : "phone")}, backend {settings.ApiUrl}, data {settings.DataFolder}");
            Console.WriteLine("Input: tap TEXT | type PLACEHOLDER TEXT | back | show | quit");
            using (var app = new HostedApp(settings, errorsToConsole: true))
            using (var stop = new CancellationTokenSource())
            {
                app.WaitIdle(TimeSpan.FromMinutes(2));
                ShowIfChanged(app, force: true);

                // What is shown can change without input (a reply arrives, a timer fires): print it
                // when the loop next goes idle.
                var watcher = new Thread(() => Watch(app, stop.Token)) { IsBackground = true, Name = "screen watcher" };
                watcher.Start();

                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0)
                        continue;
                    var space = line.IndexOf(' ');
                    var command = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
                    var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
                    try
                    {
                        switch (command)
                        {
                            case "quit":
                            case "exit":
                                stop.Cancel();
                                return 0;
                            case "show":
                                app.WaitIdle(TimeSpan.FromMinutes(1));
                                ShowIfChanged(app, force: true);
                                continue;
                            case "tap":
                                app.Tap(rest);
                                break;
                            case "type":
                                app.TypeLine(rest);
                                break;
                            case "back":
                                app.Back();
                                break;
                            default:
                                lock (output)
                                    Console.WriteLine("? tap TEXT | type PLACEHOLDER TEXT | back | show | quit");
                                continue;
                        }
                        app.WaitIdle(TimeSpan.FromMinutes(1));
                        ShowIfChanged(app, force: false);
                    }
                    catch (InputException ex)
                    {
                        lock (output)
                            Console.WriteLine("? " + ex.Message);
                    }
                    catch (TimeoutException ex)
                    {
                        lock (output)
                            Console.WriteLine("? " + ex.Message);
                    }
                    // After the command that made the app ask to quit, the input loop ends instead
                    // of reading another line.
                    if (app.PlatformServices.QuitRequested)
                        break;
                }
                stop.Cancel();
            }
            return 0;
        }

        private static void Watch(HostedApp app, CancellationToken stop)
        {
            while (!stop.IsCancellationRequested)
            {
                var seen = app.Loop.WorkDone;
                while (!stop.IsCancellationRequested && app.Loop.WorkDone == seen)
                    Thread.Sleep(50);
                if (stop.IsCancellationRequested)
                    return;
                if (app.Loop.WaitIdle(app.Settings.QuietPeriod, TimeSpan.FromSeconds(5)))
                {
                    try
                    {
                        ShowIfChanged(app, force: false);
                    }
                    catch (Exception)
                    {
                        // The loop was stopped while quitting.
                    }
                }
            }
        }

        private static void ShowIfChanged(HostedApp app, bool force)
        {
            var text = app.SnapshotQuiet();
            lock (output)
            {
                // With force false, a screen is printed only if it differs from the last one
                // printed. The watcher thread and the input loop both call this, and both the
                // check and the update of lastShown happen under the output lock, so the same
                // screen is not printed twice.
                if (!force && text == lastShown)
                    return;
                lastShown = text;
                Console.WriteLine();
                Console.WriteLine(text);
                Console.Out.Flush();
            }
        }
    }
}
