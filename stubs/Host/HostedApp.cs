// Does Android's part of the start (MainActivity.OnCreate and Forms.Init) for the settings given:
// Xamarin.Forms' platform services, DeviceInfo, the platform module in DroidModule's place and
// `new App(deviceInfo, restart, module)`, then shows the app as text and takes typed input. The program
// (Program.cs) and the tests both drive the app through this class.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EvdaLor.Const;
using EvdaLor.Droid;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Host.Platform;
using EvdaLor.Host.Rendering;
using EvdaLor.Host.StandIns;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Utils;
using SQLite;
using Xamarin.Forms;
using DeviceInfo = EvdaLor.DataModel.DeviceInfo;

namespace EvdaLor.Host
{
    public sealed class HostedApp : IDisposable
    {
        /// <summary>Xamarin.Forms and the app keep their state in statics: one app at a time per process.</summary>
        private static readonly SemaphoreSlim oneAtATime = new SemaphoreSlim(1, 1);

        private readonly HostPlatformServices platformServices;
        private readonly PlatformAlerts alerts;
        private readonly HostLogger logger;
        private readonly InputHandler input;
        private const string DocumentsVariable = "XDG_DOCUMENTS_DIR";
        private readonly string previousDocuments;
        /// <summary>The process's cultures, which the app's language setting changes (Localize).</summary>
        private readonly (CultureInfo, CultureInfo) previousCultures;
        private Page shownPage;
        private bool disposed;
        /// <summary>Set while the app is built (new App(...)).</summary>
        private bool building;

        /// <summary>Builds and starts the app for the settings (the environment's when null).</summary>
        public HostedApp(HostSettings settings = null, bool errorsToConsole = false)
        {
            Settings = settings ?? HostSettings.FromEnvironment();
            if (!oneAtATime.Wait(TimeSpan.FromMinutes(5)))
                throw new TimeoutException("another HostedApp is still running in this process");
            try
            {
                DataFolder = Path.GetFullPath(Settings.DataFolder);
                FilesFolder = Path.Combine(DataFolder, "files");
                Directory.CreateDirectory(FilesFolder);
                HttpActivity.Start();

                Loop = new MainLoop();
                logger = new HostLogger(Path.Combine(DataFolder, "host.log"), errorsToConsole);
                Loop.UnhandledException += ex => logger.Error("Unhandled on the main loop: " + ex);

                // Forms.Init: the platform services, the device, the idiom, the system resources.
                platformServices = new HostPlatformServices(Loop, Settings.IsIos ? Device.iOS : Device.Android, Path.Combine(DataFolder, "storage"));
                Device.PlatformServices = platformServices;
                // Forms keeps its animation ticker in a static, made from the platform services once a
                // process: this app's loop gets one of its own (the last app's ran on its stopped loop).
                Xamarin.Forms.Internals.Ticker.SetDefault(null);
                Device.SetIdiom(Settings.IsTablet ? TargetIdiom.Tablet : TargetIdiom.Phone);
                Screen = Settings.IsTablet ? new ScreenSize(800, 1232, 2, 24, 48) : new ScreenSize(360, 592, 3, 24, 48);
                Device.Info = new HostDeviceInfo(Screen.Width, Screen.Height, Screen.Scale);
                DependencyService.RegisterSingleton<Xamarin.Forms.Internals.ISystemResourcesProvider>(new HostSystemResourcesProvider());
                alerts = new PlatformAlerts();

                // Android's app files folder (SpecialFolder.Personal, FileRepository's) is the data
                // folder's "files"; Android's activity, as the Android head's services know it.
                previousDocuments = Environment.GetEnvironmentVariable(DocumentsVariable);
                previousCultures = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
                Environment.SetEnvironmentVariable(DocumentsVariable, FilesFolder);
                Activity = Loop.Invoke(() => new MainActivity());

                // MainActivity.Init (Localize).
                DependencyService.RegisterSingleton<EvdaLor.Localization.ILocalize>(new HostLocalize(this));

                // SplashActivity's loggers, then MainActivity's Logger.Init and main thread helper.
                Logger.SetLoggers(logger, new Logger.CustomStorageLogger(new Logger.InMemoryLogStorage(100)));
                Logger.Init();
                MainThread.Initialize(new MainThreadHelper());
                Config.VerisionNoText = typeof(HostedApp).Assembly.GetName().Version?.ToString(3);
                Config.ApiPath = Settings.ApiUrl;

                Network = Settings.Network;
                VkSignIn = new VkSignIn(() => Settings.VkLogin);
                FacebookSignIn = new FacebookSignIn(() => Settings.FbLogin);
                input = new InputHandler(this);

                Loop.Invoke(LoadApplication);
            }
            catch
            {
                Release();
                throw;
            }
        }

        public HostSettings Settings { get; }

        public string DataFolder { get; }

        /// <summary>FileRepository's folder, Android's app files (the database is db/club.db3 in it, as on
        /// the phone; the downloaded pages are under lib/).</summary>
        public string FilesFolder { get; }

        public MainLoop Loop { get; }

        /// <summary>The screen DeviceInfo reports, in dp.</summary>
        public ScreenSize Screen { get; }

        /// <summary>The app (a new one after App.Restart()).</summary>
        public App App { get; private set; }

        /// <summary>How many times the app was built (1, plus one per restart).</summary>
        public int Starts { get; private set; }

        /// <summary>The app's container, for tests that want a service.</summary>
        public IContainer Container { get; internal set; }

        public SQLiteConnection Database { get; internal set; }

        /// <summary>Android's activity (the stand-in's), as the Android head's services know it.</summary>
        internal MainActivity Activity { get; }

        internal HostDialogHost DialogHost { get; } = new HostDialogHost();
        internal PlatformAlerts Alerts => alerts;
        internal VkSignIn VkSignIn { get; }
        internal FacebookSignIn FacebookSignIn { get; }
        internal HostPlatformServices PlatformServices => platformServices;

        /// <summary>The network the device is on ("wifi", "mobile", "none"; null: the machine's), as Android's
        /// connectivity service reports it.</summary>
        public string Network
        {
            get => Android.Net.ConnectivityManager.StandInNetwork;
            set => Android.Net.ConnectivityManager.StandInNetwork = value;
        }

        /// <summary>Errors the app logged (Logger.Error), newest last.</summary>
        public System.Collections.Generic.IReadOnlyList<string> Errors => errors;

        private readonly System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();

        /// <summary>Runs the action on the main loop and waits for it.</summary>
        public void Run(Action action) => Loop.Invoke(action);

        public T Run<T>(Func<T> func) => Loop.Invoke(func);

        /// <summary>Starts the work on the main loop; the task ends with it.</summary>
        public Task RunAsync(Func<Task> func) => Loop.RunAsync(func);

        public Task<T> RunAsync<T>(Func<Task<T>> func)
        {
            T result = default(T);
            return Loop.RunAsync(async () => result = await func()).ContinueWith(t =>
            {
                t.GetAwaiter().GetResult();
                return result;
            });
        }

        /// <summary>
        /// Waits until the main loop is idle (nothing queued, no request in flight, a quiet period
        /// passed). Throws when it isn't within the timeout (default 30 s).
        /// </summary>
        public void WaitIdle(TimeSpan? timeout = null)
        {
            if (!Loop.WaitIdle(Settings.QuietPeriod, timeout ?? TimeSpan.FromSeconds(30)))
                throw new TimeoutException("the app did not go idle");
        }

        /// <summary>What the screen shows, as text (see Rendering/TextRenderer).</summary>
        public string Snapshot() => Run(() => TextRenderer.Render(this).Text);

        /// <summary>The snapshot, taken without counting as the app's activity.</summary>
        public string SnapshotQuiet() => Loop.InvokeQuiet(() => TextRenderer.Render(this).Text);

        /// <summary>Taps the element showing the text ("A > B": B within A's block; "B#2": the second B).
        /// Throws when nothing shows it. Does not wait for idle.</summary>
        public void Tap(string text) => Run(() => input.Tap(text));

        /// <summary>Types the text into the entry whose placeholder is given. Does not wait for idle.</summary>
        public void Type(string placeholder, string text) => Run(() => input.Type(placeholder, text));

        /// <summary>`type` as typed: the placeholder's words, then the text (see InputHandler.TypeLine).</summary>
        public void TypeLine(string arguments) => Run(() => input.TypeLine(arguments));

        /// <summary>The app's back (the hardware back button): what took it ("dialog", "page",
        /// "background" ...). Does not wait for idle.</summary>
        public string Back() => Run(() => input.Back());

        /// <summary>The view model of the top view on screen: the open dialog's, else the current page's
        /// of the active section (or of the modal page shown).</summary>
        public IViewModel CurrentViewModel => Run(() => TopView()?.ViewModel);

        /// <summary>The top view on screen (the open dialog, else the active section's current page, or
        /// the modal page shown).</summary>
        public IView CurrentView => Run(TopView);

        /// <summary>The current view model as T (null when it is another type).</summary>
        public T ViewModel<T>() where T : class => CurrentViewModel as T;

        /// <summary>A service of the app's container.</summary>
        public T Resolve<T>() => Run(() => Container.Resolve<T>());

        /// <summary>Makes the billing stand-in's next purchase of the product (a price tier id) paid.</summary>
        public static void SetNextPurchasePaid(string productId) => Xamarin.InAppBilling.InAppBillingStandIn.SetNextPurchasePaid(productId);

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            try
            {
                try
                {
                    Loop.Invoke(() =>
                    {
                        App?.SendSleep();
                        Application.Current = null;
                    });
                }
                catch (Exception)
                {
                }
                alerts?.Dispose();
                Loop.Dispose();
                Database?.Close();
                ClearMessagingCenter();
                Environment.SetEnvironmentVariable(DocumentsVariable, previousDocuments);
                Network = null;
                (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = previousCultures;
            }
            finally
            {
                Release();
            }
        }

        internal IView TopView()
        {
            var dialog = DialogHost.Current;
            if (dialog != null)
                return dialog.View as IView;
            var page = ShownPage();
            if (page?.BindingContext is ViewModels.Main.MainViewModel && Container != null)
                return Container.Resolve<IMainPageNavigator>().ActiveSection?.CurrentPage?.View ?? page as IView;
            return page as IView;
        }

        /// <summary>The page on screen: the main page, or the top of Forms' own modal stack.</summary>
        internal Page ShownPage()
        {
            var main = App?.MainPage;
            if (main == null)
                return null;
            var modal = main.Navigation?.ModalStack;
            return modal != null && modal.Count > 0 ? modal[modal.Count - 1] : main;
        }

        private void LoadApplication()
        {
            logger.ErrorLogged -= OnErrorLogged;
            logger.ErrorLogged += OnErrorLogged;
            Starts++;
            var deviceInfo = new DeviceInfo(Settings.DeviceId, Settings.IsIos ? "iOS 12.0 (host)" : "Android 9 (host)", "EvdaLor Host",
                Screen.Width, Screen.Height, Screen.Scale, Screen.CarrierHeight, Screen.MenuHeight, Screen.ShadowSize);
            // The app sets its saved language as it is built, before it reads its sections and XAML texts
            // (HostLocalize then makes them anew in it).
            building = true;
            var app = new App(deviceInfo, Restart, new HostModule(this));
            building = false;
            App = app;
            app.PropertyChanging += (sender, args) =>
            {
                if (args.PropertyName == nameof(Application.MainPage))
                    Disappear();
            };
            app.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(Application.MainPage))
                    Appear();
            };
            // FormsApplicationActivity: the page is attached (appearing), then the activity starts.
            Appear();
            app.SendStart();
        }

        /// <summary>The statics a new process reads afresh in the language the app sets as it is built.</summary>
        private void FreshStatics(CultureInfo culture)
        {
            // The app's sections live in a static (ScreenSectionConfig.Instance), new in each process on a
            // phone: a new app here gets new ones (no pages of the last app, the platform's shop).
            var fresh = (IScreenSectionConfig)Activator.CreateInstance(typeof(ScreenSectionConfig), nonPublic: true);
            typeof(ScreenSectionConfig).GetProperty(nameof(IScreenSectionConfig.Sections)).SetValue(ScreenSectionConfig.Instance, fresh.Sections);
            // So is the culture the XAML texts are read in (TranslateExtension's static).
            SetStatic(typeof(EvdaLor.Localization.TranslateExtension).GetField("ci", BindingFlags.NonPublic | BindingFlags.Static), culture);
        }

        /// <summary>MainActivity.Init's Localize (004's); a culture the app sets while it is built makes
        /// the statics it then reads anew in that culture.</summary>
        private sealed class HostLocalize : EvdaLor.Localization.ILocalize
        {
            private readonly Localize localize = new Localize();
            private readonly HostedApp host;

            public HostLocalize(HostedApp host)
            {
                this.host = host;
            }

            public CultureInfo GetCurrentCultureInfo() => localize.GetCurrentCultureInfo();

            public void SetCultureInfo(CultureInfo cultureInfo)
            {
                localize.SetCultureInfo(cultureInfo);
                if (host.building)
                    host.FreshStatics(cultureInfo);
            }
        }

        /// <summary>Sets a static field (a static readonly one too) as a new process would have it.</summary>
        private static void SetStatic(FieldInfo field, object value)
        {
            var setter = new System.Reflection.Emit.DynamicMethod("set_" + field.Name, null, new[] { typeof(object) }, field.DeclaringType.Module, true);
            var il = setter.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
            il.Emit(System.Reflection.Emit.OpCodes.Castclass, field.FieldType);
            il.Emit(System.Reflection.Emit.OpCodes.Stsfld, field);
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            setter.Invoke(null, new[] { value });
        }

        /// <summary>App.Restart(): MainActivity kills the process and Android starts the app again; here
        /// the app is built anew in the same process.</summary>
        private void Restart()
        {
            Loop.Post(() =>
            {
                Disappear();
                App?.SendSleep();
                LoadApplication();
            });
        }

        private void Appear()
        {
            var page = App?.MainPage;
            if (page == null || page == shownPage)
                return;
            shownPage = page;
            // The page's natively drawn views are made as it is attached, as Android's renderers.
            ReaderSurface.Attach(page);
            ((IPageController)page).SendAppearing();
        }

        private void Disappear()
        {
            if (shownPage == null)
                return;
            ((IPageController)shownPage).SendDisappearing();
            ReaderSurface.Detach(shownPage);
            shownPage = null;
        }

        private void OnErrorLogged(string message)
        {
            lock (errors)
                errors.Add(message);
        }

        private void Release()
        {
            try
            {
                oneAtATime.Release();
            }
            catch (SemaphoreFullException)
            {
            }
        }

        private static void ClearMessagingCenter()
        {
            // The services of a finished app would still answer the next app's messages.
            var clear = typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            clear?.Invoke(null, null);
        }
    }

    /// <summary>The screen of the device the host plays (dp): a 360x640 phone at density 3, or an
    /// 800x1280 tablet at density 2, with a 24 dp status bar and a 48 dp navigation bar.</summary>
    public sealed class ScreenSize
    {
        public ScreenSize(double width, double height, double scale, double carrierHeight, double menuHeight)
        {
            Width = width;
            Height = height;
            Scale = scale;
            CarrierHeight = carrierHeight;
            MenuHeight = menuHeight;
        }

        /// <summary>The usable width and height (Display.GetSize), without the navigation bar.</summary>
        public double Width { get; }
        public double Height { get; }
        public double Scale { get; }
        /// <summary>The soft (navigation) bar, GetSoftBarHeight.</summary>
        public double CarrierHeight { get; }
        /// <summary>The real size less the usable one, in dp.</summary>
        public double MenuHeight { get; }
        /// <summary>The dialog shadow measured from the shadow drawable (14 px at density 3).</summary>
        public double ShadowSize => Math.Round(14 / Scale, 2);
    }
}
