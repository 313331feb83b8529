/*
 * Builds the Android side of the app's service wiring. An Autofac module opens the SQLite database
 * when it loads and registers platform helpers with the Xamarin.Forms DependencyService. It then
 * reads two of those helpers back and registers them in the Autofac container, together with SDK
 * wrappers built around the main activity. A small ILocalize implementation lets shared code read
 * the device culture, or force one culture onto the current thread and onto threads with no
 * culture of their own.
 */
using System;
using Android.Content.PM;
using Autofac;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using FFImageLoading;
using SQLite;
using Xamarin.Forms;
using PurchaseService = EvdaLor.Droid.Infrastructure.PurchaseService;

namespace EvdaLor.Droid
{
    class DroidModule : Module
    {
        /// <summary>
        /// Activity passed in by MainActivity.OnCreate; the SDK wrappers and the dialog host
        /// registration all use this same object.
        /// </summary>
        private readonly MainActivity mainActivity;

        public DroidModule(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The connection is opened as soon as the module loads, at the path FileRepository
            // reports, and this one object is registered as a singleton below.
            var db = new SQLiteConnection(FileRepository.GetDbPath());

            DependencyService.Register<DeviceScreenManager>();
            DependencyService.Register<FileRepository>();
            DependencyService.Register<ImageResizer>();
            // The shared app asks the dependency service alone for these.
            DependencyService.Register<GameAppManager>();
            DependencyService.Register<MailSender>();

            // Resolving through DependencyService after registering makes Autofac and
            // DependencyService hand out the same instances of these two helpers.
            var deviceScreenManager = DependencyService.Get<DeviceScreenManager>();

            var fileRepository = DependencyService.Get<IFileRepository>();

            var networkConnectionManager = new NetworkConnectionManager(mainActivity);
            
            var belmemexSdk = new BelmemexSdk(mainActivity);

            var facebookSdk = new FacebookSdkImpl(mainActivity);

            var appsFlyer = new AppsFlyer(mainActivity);

            builder.RegisterInstance(appsFlyer).As<IAppsFlyer>().SingleInstance();
            builder.RegisterInstance(deviceScreenManager).As<IDeviceScreenManager>().SingleInstance();
            builder.RegisterInstance(fileRepository).As<IFileRepository>().SingleInstance();
            builder.RegisterInstance(networkConnectionManager).As<INetworkConnectionManager>();
            builder.RegisterInstance(belmemexSdk).As<IBelmeMexSdk>().SingleInstance();
            builder.RegisterInstance(facebookSdk).As<IFacebookSdk>().SingleInstance();
            // PurchaseService here is the Droid Infrastructure class, by the using alias; one
            // singleton serves both interfaces.
            builder.RegisterType<PurchaseService>().As<INativePurchaseService>().As<INativeInAppsProvider>().SingleInstance();
            // MainActivity is exposed both as itself and as the IDialogHost whose ShowDialog opens
            // dialogs.
            builder.RegisterInstance(mainActivity).AsSelf().As<IDialogHost>().SingleInstance();
            builder.RegisterInstance(db).AsSelf().SingleInstance();
            builder.RegisterType<NotificationServiceImpl>().As<NotificationService>().SingleInstance();
            builder.RegisterType<EmptyAppReceiptProvider>().As<IAppStoreReceiptProvider>().SingleInstance();
        }
    }

    public class Localize : ILocalize
    {
        /// <summary>
        /// Set only by SetCultureInfo; while null, the culture is read again from the device on
        /// each call.
        /// </summary>
        private System.Globalization.CultureInfo curInfo;

        /// <summary>
        /// Returns the culture set last, or else builds one from the Java default locale.
        /// </summary>
        public System.Globalization.CultureInfo GetCurrentCultureInfo()
        {
            if (curInfo != null)
            {
                return curInfo;
            }

            var androidLocale = Java.Util.Locale.Default;
            // The BCP-47 language tag of the Java locale (API 21 and later) matches .NET culture
            // names, e.g. "en_US" becomes "en-US"; older levels have only the underscore form.
            var netLanguage = (int)Android.OS.Build.VERSION.SdkInt >= 21
                ? androidLocale.ToLanguageTag()
                : androidLocale.ToString().Replace("_", "-");

            return new System.Globalization.CultureInfo(netLanguage);
        }

        /// <summary>
        /// Stores the culture for later GetCurrentCultureInfo calls and applies it to the calling
        /// thread and as the default for threads without a culture of their own.
        /// </summary>
        public void SetCultureInfo(System.Globalization.CultureInfo cultureInfo)
        {
            curInfo = cultureInfo;

            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
        }
    }
}
