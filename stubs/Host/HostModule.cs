// Stands in for the Android head's DroidModule: the platform's registrations, in the same order and with
// the same lifetimes, of the Android head's own platform services (they run on the stand-ins of
// stubs/Android), except where those can't work here: the VK and Facebook sign-ins (they log in inside
// Android's Java runtime) and the dialog host (MainActivity shows dialogs as Android fragments), which
// are the host's (StandIns/). The database and FileRepository's files are under the data folder.
using Autofac;
using EvdaLor.Droid;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using SQLite;
using Xamarin.Forms;

namespace EvdaLor.Host
{
    internal sealed class HostModule : Module
    {
        private readonly HostedApp host;

        public HostModule(HostedApp host)
        {
            this.host = host;
        }

        protected override void Load(ContainerBuilder builder)
        {
            var activity = host.Activity;
            var db = new SQLiteConnection(FileRepository.GetDbPath());
            host.Database = db;

            // As DroidModule: the screen manager, file repository, image resizer, game app manager
            // and mail sender are also the dependency service's (fresh ones for each app built in
            // this process).
            var deviceScreenManager = new DeviceScreenManager();
            var fileRepository = new FileRepository();
            DependencyService.RegisterSingleton<IDeviceScreenManager>(deviceScreenManager);
            DependencyService.RegisterSingleton<IFileRepository>(fileRepository);
            DependencyService.RegisterSingleton<IImageResizer>(new ImageResizer());
            DependencyService.RegisterSingleton<IGameAppManager>(new GameAppManager());
            DependencyService.RegisterSingleton<IMailSender>(new MailSender());

            var networkConnectionManager = new NetworkConnectionManager(activity);
            var appsFlyer = new AppsFlyer(activity);

            builder.RegisterInstance(appsFlyer).As<IAppsFlyer>().SingleInstance();
            builder.RegisterInstance(deviceScreenManager).As<IDeviceScreenManager>().SingleInstance();
            builder.RegisterInstance(fileRepository).As<IFileRepository>().SingleInstance();
            builder.RegisterInstance(networkConnectionManager).As<INetworkConnectionManager>();
            builder.RegisterInstance(host.VkSignIn).As<IBelmeMexSdk>().SingleInstance();
            builder.RegisterInstance(host.FacebookSignIn).As<IFacebookSdk>().SingleInstance();
            builder.RegisterType<EvdaLor.Droid.Infrastructure.PurchaseService>().As<INativePurchaseService>().As<INativeInAppsProvider>().SingleInstance();
            // The activity stays the services' own (PurchaseService, NotificationServiceImpl); the
            // dialog host is the host's.
            builder.RegisterInstance(activity).AsSelf().SingleInstance();
            builder.RegisterInstance(host.DialogHost).As<IDialogHost>().SingleInstance();
            builder.RegisterInstance(db).AsSelf().SingleInstance();
            builder.RegisterType<NotificationServiceImpl>().As<NotificationService>().SingleInstance();
            builder.RegisterType<EmptyAppReceiptProvider>().As<IAppStoreReceiptProvider>().SingleInstance();

            // The host keeps the container, to find the current page and for tests.
            builder.RegisterBuildCallback(container => host.Container = container);
        }
    }
}
