// Stands in for the Android head's DroidModule: the platform's registrations, in the same order and with
// the same lifetimes. The SQLite connection opens on the database under the data folder; the platform
// services are the Android head's own where they run here, the host's stand-ins (StandIns/) elsewhere.
using Autofac;
using EvdaLor.Host.StandIns;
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
            var fileRepository = new FolderFileRepository(host.FilesFolder);
            var db = new SQLiteConnection(fileRepository.GetDbPath());
            host.Database = db;

            // As DroidModule: the screen manager, file repository and image resizer are also the
            // dependency service's, for the views that ask it.
            var screenManager = host.ScreenManager;
            DependencyService.RegisterSingleton<IDeviceScreenManager>(screenManager);
            DependencyService.RegisterSingleton<IFileRepository>(fileRepository);
            DependencyService.RegisterSingleton<IImageResizer>(new HostImageResizer());

            builder.RegisterInstance(host.AppsFlyer).As<IAppsFlyer>().SingleInstance();
            builder.RegisterInstance(screenManager).As<IDeviceScreenManager>().SingleInstance();
            builder.RegisterInstance(fileRepository).As<IFileRepository>().SingleInstance();
            builder.RegisterInstance(host.NetworkConnection).As<INetworkConnectionManager>();
            builder.RegisterInstance(host.VkSignIn).As<IBelmeMexSdk>().SingleInstance();
            builder.RegisterInstance(host.FacebookSignIn).As<IFacebookSdk>().SingleInstance();
            builder.RegisterType<HostPurchaseService>().As<INativePurchaseService>().As<INativeInAppsProvider>().SingleInstance();
            builder.RegisterInstance(host.DialogHost).As<IDialogHost>().SingleInstance();
            builder.RegisterInstance(db).AsSelf().SingleInstance();
            builder.RegisterType<HostNotificationService>().As<NotificationService>().SingleInstance();
            builder.RegisterType<EmptyAppReceiptProvider>().As<IAppStoreReceiptProvider>().SingleInstance();

            // The host keeps the container, to find the current page and for tests.
            builder.RegisterBuildCallback(container => host.Container = container);
        }
    }
}
