// Stands in, until the Android head (004_EvdaLorDroid) builds here, for its platform services that run
// on the stand-ins of stubs/Android: FileRepository, DeviceScreenManager, NetworkConnectionManager,
// AppsFlyer, NotificationServiceImpl, ImageResizer, PurchaseService over the billing stand-in, Localize
// and MainThreadHelper. Each does what 004's does, in plain .NET. The module switches to 004's own class
// for each one as soon as it builds (see HostModule).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Services.Purchses;
using EvdaLor.Utils;
using Plugin.Media.Abstractions;

namespace EvdaLor.Host.StandIns
{
    /// <summary>004's FileRepository: files under a folder (here the data folder), page bytes scrambled
    /// with the key (b ^ i ^ key).</summary>
    internal sealed class FolderFileRepository : IFileRepository
    {
        private readonly string root;

        public FolderFileRepository(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        public string GetDbPath()
        {
            var path = GetFilePath("db/club.db3");
            if (!File.Exists(path))
                File.Create(path).Dispose();
            return path;
        }

        public long GetAvailableDiskSpace() => new DriveInfo(Path.GetPathRoot(Path.GetFullPath(root)) ?? "/").AvailableFreeSpace;

        public bool CheckExists(string filename)
        {
            lock (this)
                return File.Exists(GetFilePath(filename));
        }

        public long Write(string fileName, byte[] bytes, int key)
        {
            lock (this)
            {
                for (var i = 0; i < bytes.Length; i++)
                    bytes[i] = (byte)(bytes[i] ^ i ^ key);
                File.WriteAllBytes(GetFilePath(fileName), bytes);
                return new FileInfo(GetFilePath(fileName)).Length;
            }
        }

        public void Write(string fileName, string text, bool isAppend = true)
        {
            lock (this)
            {
                if (isAppend)
                    File.AppendAllText(GetFilePath(fileName), text);
                else
                    File.WriteAllText(GetFilePath(fileName), text);
            }
        }

        public string ReadText(string filename)
        {
            lock (this)
                return File.ReadAllText(GetFilePath(filename));
        }

        public byte[] ReadBytes(string filename, int key)
        {
            lock (this)
            {
                try
                {
                    var bytes = File.ReadAllBytes(GetFilePath(filename));
                    for (var i = 0; i < bytes.Length; i++)
                        bytes[i] = (byte)(bytes[i] ^ i ^ key);
                    return bytes;
                }
                catch (FileNotFoundException)
                {
                    return new byte[0];
                }
                catch (DirectoryNotFoundException)
                {
                    return new byte[0];
                }
            }
        }

        public void Delete(string fileName)
        {
            lock (this)
                File.Delete(GetFilePath(fileName));
        }

        public void SetSkipCloudBackup(string filename)
        {
        }

        private string GetFilePath(string fileName)
        {
            var dirname = Path.GetDirectoryName(fileName);
            var filePath = root;
            if (!string.IsNullOrWhiteSpace(dirname))
            {
                filePath = Path.Combine(filePath, dirname);
                Directory.CreateDirectory(filePath);
            }
            return Path.Combine(filePath, Path.GetFileName(fileName));
        }
    }

    /// <summary>004's DeviceScreenManager: orientation lock, status bar, keyboard, screenshots, kept as
    /// state (there is no window here).</summary>
    internal sealed class HostScreenManager : IDeviceScreenManager
    {
        public bool IsPortrait => Orientation == ScreenOrientation.Portrait;
        public ScreenOrientation Orientation { get; private set; } = ScreenOrientation.Portrait;
        public ScreenOrientation? LockedOrientation { get; private set; }
        public bool CarrierVisible { get; private set; } = true;
        public bool ScreenshotEnabled { get; private set; } = true;
        public int HiddenToBackground { get; private set; }

        public void LockOrientation(ScreenOrientation orientation)
        {
            LockedOrientation = orientation;
            Orientation = orientation;
        }

        public void ForceLockOrientation(ScreenOrientation orientation) => LockOrientation(orientation);

        public void UnlockOrientation() => LockedOrientation = null;

        public void ShowCarrier() => CarrierVisible = true;

        public void HideCarrier() => CarrierVisible = false;

        public void HideKeyboard()
        {
        }

        public event EventHandler<ScreenOrientation> OrientationChanged;

        public void HideApplication() => HiddenToBackground++;

        public void SetScreenshotEnabled(bool enabled) => ScreenshotEnabled = enabled;
    }

    /// <summary>004's NetworkConnectionManager: the connection is Wi-Fi.</summary>
    internal sealed class HostNetworkConnectionManager : INetworkConnectionManager
    {
        public NetworkState CurrentState { get; set; } = NetworkState.Wifi;
    }

    /// <summary>004's AppsFlyer: the user id and the purchases tracked.</summary>
    internal sealed class HostAppsFlyer : IAppsFlyer
    {
        private int userId;
        public List<string> TrackedPurchases { get; } = new List<string>();

        public void SetUserId(int userId) => this.userId = userId;

        public AppsFlyerMetrics GetMetrics() => new AppsFlyerMetrics { UserId = userId.ToString(CultureInfo.InvariantCulture), MetricsData = new Dictionary<string, string>() };

        public void TrackPurchase(string price, string currency, string productId, string contentId) =>
            TrackedPurchases.Add($"{productId} {contentId} {price} {currency}");
    }

    /// <summary>004's NotificationServiceImpl: the "please register" reminder, kept as state.</summary>
    internal sealed class HostNotificationService : NotificationService
    {
        public HostNotificationService(IUIFacadeService uiFacadeService, IContentService contentService, IRemoteRepository remoteRepository)
            : base(uiFacadeService, contentService, remoteRepository)
        {
        }

        public bool RegisterReminderScheduled { get; private set; }

        protected override void SetNeedRegisterOverride(bool needSenedRegister, string title, string message) => RegisterReminderScheduled = needSenedRegister;
    }

    /// <summary>004's ImageResizer: the picked image's bytes as they are (nothing decodes images here).</summary>
    internal sealed class HostImageResizer : IImageResizer
    {
        public byte[] Resize(MediaFile file, int width, int height)
        {
            using (var stream = file.GetStream())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }

        public byte[] Resize(byte[] array, int width, int height) => array;
    }

    /// <summary>004's PurchaseService over the billing stand-in: a paid purchase is unpaid (cancelled)
    /// unless a test marked its tier paid; a free one succeeds; the commit goes to the backend.</summary>
    internal sealed class HostPurchaseService : INativePurchaseService, INativeInAppsProvider
    {
        private readonly IRemoteRepository remote;

        public HostPurchaseService(IRemoteRepository remote)
        {
            this.remote = remote;
        }

        public static HashSet<string> PaidTiers { get; } = new HashSet<string>();

        public Task<PurchaseResult> Purchase(string tierId, string transactionId)
        {
            bool paid;
            lock (PaidTiers)
                paid = PaidTiers.Contains(tierId) || PaidTiers.Contains("*");
            return Task.FromResult(paid
                ? PurchaseResult.Success("receipt-" + transactionId, transactionId, () => { }, r => { }, "order-" + transactionId)
                : PurchaseResult.Fail(transactionId));
        }

        public PurchaseResult FreePurchase(string transactinId) =>
            PurchaseResult.Success(string.Empty, transactinId, () => { }, r => { }, string.Empty);

        public async Task<bool> CommitAsync(PurchaseResult result)
        {
            var commit = await Task.Run(() => remote.CommitPaymentTransaction(result.TransactionId, result.Receipt, result.OrderId));
            return commit.IsSuccess && commit.Data.Status == EvdaLor.API.PaymantTransactionStatus.Successful;
        }

        /// <summary>The store's prices: tier N costs N - 0.01 USD.</summary>
        public Task<bool> UpdatePricesAsync(List<InApp> inApps)
        {
            if (inApps.Count == 0)
                return Task.FromResult(false);
            foreach (var inApp in inApps)
            {
                var digits = new string((inApp.TierId ?? "").Where(char.IsDigit).ToArray());
                var tier = int.TryParse(digits, out var n) && n > 0 ? n : 1;
                inApp.Price = (tier - 0.01m).ToString("0.00", CultureInfo.InvariantCulture) + " $";
                inApp.Currency = "USD";
                inApp.IsEnabled = true;
            }
            return Task.FromResult(true);
        }
    }

    /// <summary>004's Localize (DroidModule.cs): the device culture, or the one the app set.</summary>
    public sealed class HostLocalize : ILocalize
    {
        private CultureInfo current;

        public CultureInfo GetCurrentCultureInfo() => current ?? CultureInfo.CurrentUICulture;

        public void SetCultureInfo(CultureInfo cultureInfo)
        {
            current = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
        }
    }

    /// <summary>004's MainThreadHelper (MainActivity: MainThread.Initialize): work for the UI thread.</summary>
    internal sealed class HostMainThread : MainThread.IMainThread
    {
        private readonly MainLoop loop;

        public HostMainThread(MainLoop loop)
        {
            this.loop = loop;
        }

        public void Enqueue(Action action) => loop.Post(action);

        public Task EnqueueAsync(Action action)
        {
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            loop.Post(() =>
            {
                try
                {
                    action();
                    source.SetResult(true);
                }
                catch (Exception ex)
                {
                    source.SetException(ex);
                }
            });
            return source.Task;
        }
    }
}
