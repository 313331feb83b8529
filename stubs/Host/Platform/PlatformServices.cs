// Stands in for Xamarin.Forms' Android platform (Forms.Init in Xamarin.Forms.Platform.Android): the
// platform services behind Device (main thread, timers, ticker, named sizes, a plain text measure in
// place of native measuring, streams, hashes), Device.Info, and the system resources Application asks for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace EvdaLor.Host.Platform
{
    internal sealed class HostPlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly MainLoop loop;
        private readonly string platform;
        private readonly string storageFolder;

        public HostPlatformServices(MainLoop loop, string platform, string storageFolder)
        {
            this.loop = loop;
            this.platform = platform;
            this.storageFolder = storageFolder;
        }

        /// <summary>URIs the app asked the system to open (Device.OpenUri), newest last.</summary>
        public List<string> OpenedUris { get; } = new List<string>();

        /// <summary>Set when the app asked to quit.</summary>
        public bool QuitRequested { get; private set; }

        public bool IsInvokeRequired => !loop.IsOnLoop;

        /// <summary>
        /// Always Light in this stub, whatever the system theme; Xamarin.Forms reports the device's
        /// current theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => platform;

        public void BeginInvokeOnMainThread(Action action) => loop.Post(action);

        public Ticker CreateTicker() => new HostTicker(loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Hex(MD5.HashData(Encoding.UTF8.GetBytes(input ?? "")));

        public string GetMD5Hash(string input) => GetHash(input);

        /// <summary>The sizes of Xamarin.Forms' Android (iOS) platform, in dp (pt).</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            var ios = platform == Device.iOS;
            switch (size)
            {
                case NamedSize.Default:
                    return ios ? 17 : (typeof(Button).IsAssignableFrom(targetElementType) ? 14 : 14);
                case NamedSize.Micro:
                    return ios ? 12 : 10;
                case NamedSize.Small:
                    return ios ? 14 : 14;
                case NamedSize.Medium:
                    return ios ? 17 : 17;
                case NamedSize.Large:
                    return ios ? 22 : 22;
                case NamedSize.Body:
                    return ios ? 17 : 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return ios ? 17 : 96;
                case NamedSize.Title:
                    return ios ? 28 : 24;
                case NamedSize.Subtitle:
                    return ios ? 22 : 16;
                default:
                    return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default in this stub, while Xamarin.Forms on Android looks up the
        /// named platform colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    return null;
                // The whole body is copied into memory, because the response is disposed when the
                // using block ends; Xamarin.Forms returns the content stream itself.
                var buffer = new MemoryStream();
                await response.Content.CopyToAsync(buffer).ConfigureAwait(false);
                buffer.Position = 0;
                return buffer;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(storageFolder);

        public void OpenUriAction(Uri uri)
        {
            // The URI is only recorded, under a lock on the list, and nothing is opened, unlike
            // Xamarin.Forms on Android, which starts an activity for it.
            lock (OpenedUris)
                OpenedUris.Add(uri.ToString());
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.StartTimer(interval, callback);

        public void QuitApplication() => QuitRequested = true;

        /// <summary>
        /// Native measuring, estimated from the text: about half the font size per character, lines
        /// wrapped at the width constraint, 1.3 font sizes per line. Views without text take the
        /// size they request, or a small default.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = null;
            double fontSize = 14;
            switch (view)
            {
                case Label label:
                    text = label.FormattedText?.ToString() ?? label.Text;
                    fontSize = label.FontSize;
                    break;
                case Button button:
                    text = button.Text;
                    fontSize = button.FontSize;
                    break;
                case Entry entry:
                    text = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text;
                    fontSize = entry.FontSize;
                    break;
                case Editor editor:
                    text = string.IsNullOrEmpty(editor.Text) ? editor.Placeholder : editor.Text;
                    fontSize = editor.FontSize;
                    break;
                case SearchBar searchBar:
                    text = string.IsNullOrEmpty(searchBar.Text) ? searchBar.Placeholder : searchBar.Text;
                    fontSize = searchBar.FontSize;
                    break;
                case Picker picker:
                    text = picker.SelectedItem?.ToString() ?? picker.Title;
                    break;
                case DatePicker datePicker:
                    text = datePicker.Date.ToString(datePicker.Format ?? "d");
                    break;
            }
            if (fontSize <= 0 || double.IsNaN(fontSize))
                fontSize = 14;

            if (text == null)
            {
                var width = view.WidthRequest > 0 ? view.WidthRequest : 40;
                var height = view.HeightRequest > 0 ? view.HeightRequest : 40;
                return new SizeRequest(new Size(width, height));
            }

            var charWidth = fontSize * 0.5;
            var lineHeight = fontSize * 1.3;
            var lines = text.Split('\n');
            var maxWidth = double.IsInfinity(widthConstraint) || widthConstraint <= 0 ? double.MaxValue : widthConstraint;
            double textWidth = 0;
            var lineCount = 0;
            foreach (var line in lines)
            {
                var lineWidth = Math.Max(1, line.Length) * charWidth;
                if (lineWidth > maxWidth)
                {
                    // An over-long line counts as several wrapped lines and pins the width to the
                    // constraint. For example, 30 characters at font size 14 give 30 × 7 = 210
                    // wide; with a constraint of 100 that is Ceiling(2.1) = 3 lines.
                    lineCount += (int)Math.Ceiling(lineWidth / maxWidth);
                    textWidth = maxWidth;
                }
                else
                {
                    lineCount++;
                    textWidth = Math.Max(textWidth, lineWidth);
                }
            }
            var padding = view is Button || view is Entry || view is Editor ? 16 : 0;
            // The request is the text box plus 16 padding for buttons, entries and editors. The
            // minimum is at most four characters wide and one line high, so 14-point text can
            // shrink to 28 by 18.2.
            return new SizeRequest(new Size(textWidth + padding, lineCount * lineHeight + padding), new Size(Math.Min(textWidth, charWidth * 4), lineHeight));
        }

        private static string Hex(byte[] bytes)
        {
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
                builder.Append(b.ToString("x2"));
            return builder.ToString();
        }

        /// <summary>The application's isolated storage, as a folder.</summary>
        private sealed class FolderStorage : IIsolatedStorageFile
        {
            private readonly string root;

            public FolderStorage(string root)
            {
                this.root = root;
                Directory.CreateDirectory(root);
            }

            private string Full(string path) => Path.Combine(root, path.TrimStart('/', '\\'));

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

            public Task<Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>
    /// Xamarin.Forms' animation ticker: a frame every 16 ms on the main loop. Animations run in real
    /// time, as on a device, since the app's navigation times itself by them (MainPageNavigator drops a
    /// navigation requested within 250 ms of the previous one).
    /// </summary>
    internal sealed class HostTicker : Ticker
    {
        private readonly MainLoop loop;
        private Timer timer;

        public HostTicker(MainLoop loop)
        {
            this.loop = loop;
        }

        protected override void EnableTimer()
        {
            timer?.Dispose();
            timer = new Timer(_ => loop.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>Device.Info: the screen of DeviceInfo, in dp, at its scale.</summary>
    internal sealed class HostDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        private readonly Size scaled;
        private readonly double scale;

        public HostDeviceInfo(double width, double height, double scale)
        {
            scaled = new Size(width, height);
            this.scale = scale;
            CurrentOrientation = width > height ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(scaled.Width * scale, scaled.Height * scale);

        public override Size ScaledScreenSize => scaled;

        public override double ScalingFactor => scale;
    }

    /// <summary>The platform's system styles (Device.Styles), as plain label styles.</summary>
    internal sealed class HostSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            foreach (var key in new[]
                     {
                         Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                         Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey
                     })
            {
                dictionary[key] = new Style(typeof(Label));
            }
            return dictionary;
        }
    }
}
