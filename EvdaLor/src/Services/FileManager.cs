using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Models.Reader;
using EvdaLor.Utils;

namespace EvdaLor.Services
{
    /// <summary>
    /// Downloads the page images (and hidden object images) of purchased singles through the
    /// network service into the file repository, scrambled with the user's id as the key, which is
    /// also what the reader reads them back with. Nothing is downloaded before Start (a signed-in
    /// user), and nothing off Wi-Fi while the user's settings allow Wi-Fi only; such downloads wait
    /// in the Waiting state until they are allowed.
    /// </summary>
    class FileManager : IFileManager
    {
        /// <summary>
        /// Sent by UserService.SaveMySettings with the saved settings.
        /// </summary>
        private const string SettingsChangedMessage = "UserSettingsChanged";

        private readonly IFileRepository fileRepository;
        private readonly INetworkService networkService;
        private readonly INetworkConnectionManager connectionManager;
        private readonly List<SingleFileManager> managers = new List<SingleFileManager>();
        private readonly object locker = new object();

        private UserSettings settings;
        private int key;
        private bool isStarted;

        public FileManager(IFileRepository fileRepository, INetworkService networkService, INetworkConnectionManager connectionManager)
        {
            this.fileRepository = fileRepository;
            this.networkService = networkService;
            this.connectionManager = connectionManager;
            // The Wi-Fi rule is read on every step, so changed settings apply to running downloads.
            Xamarin.Forms.MessagingCenter.Subscribe<UserSettings>(this, SettingsChangedMessage, OnSettingsChanged);
        }

        public ISingleFileManager GetManager(PurchasedSingle single)
        {
            var manager = new SingleFileManager(this, single);
            lock (locker)
            {
                managers.Add(manager);
            }
            return manager;
        }

        public void DeleteFiles(IEnumerable<IHasLocalFile> objects)
        {
            foreach (var item in objects)
            {
                if (!string.IsNullOrWhiteSpace(item?.LocalPath))
                {
                    DeleteFile(item.LocalPath);
                }
            }
        }

        /// <summary>
        /// Ends every download (sign-out); the managers handed out so far are let go.
        /// </summary>
        public void Stop()
        {
            List<SingleFileManager> stopped;
            lock (locker)
            {
                isStarted = false;
                stopped = managers.ToList();
                managers.Clear();
            }
            foreach (var manager in stopped)
            {
                manager.AbortDownload();
            }
        }

        /// <summary>
        /// Allows downloads for the signed-in user the settings belong to.
        /// </summary>
        public void Start(UserSettings userSettings)
        {
            lock (locker)
            {
                settings = userSettings;
                key = userSettings.UserId;
                isStarted = true;
            }
        }

        public void SetSkipCloudSync(Page page)
        {
            if (page != null && page.IsDownloaded)
            {
                fileRepository.SetSkipCloudBackup(page.LocalPath);
            }
        }

        /// <summary>
        /// True while a download may run: started, connected, and on Wi-Fi unless the user allows
        /// other networks.
        /// </summary>
        private bool CanDownload
        {
            get
            {
                var current = settings;
                if (!isStarted || current == null)
                {
                    return false;
                }
                var state = connectionManager.CurrentState;
                if (state == NetworkState.Disconnected)
                {
                    return false;
                }
                return !current.ContentDownloadWifiOnly || state == NetworkState.Wifi;
            }
        }

        private void OnSettingsChanged(UserSettings newSettings)
        {
            lock (locker)
            {
                if (isStarted && newSettings.UserId == key)
                {
                    settings = newSettings;
                }
            }
        }

        private void Unregister(SingleFileManager manager)
        {
            lock (locker)
            {
                managers.Remove(manager);
            }
        }

        /// <summary>
        /// Fetches url and stores it as fileName. A refused (403) or empty answer is an error, not
        /// a file.
        /// </summary>
        private async Task DownloadFileAsync(string url, string fileName, CancellationToken token)
        {
            var bytes = await networkService.GetByteArrayAsync(url).ConfigureAwait(false);
            if (!networkService.Authorized)
            {
                throw new UnauthorizedAccessException("Download refused: " + url);
            }
            if (bytes == null || bytes.Length == 0)
            {
                throw new InvalidDataException("Empty file: " + url);
            }
            token.ThrowIfCancellationRequested();
            try
            {
                fileRepository.Write(fileName, bytes, key);
            }
            catch (IOException e)
            {
                throw new FileWriteException(fileName, e);
            }
            fileRepository.SetSkipCloudBackup(fileName);
        }

        private byte[] ReadFile(string fileName)
        {
            return fileRepository.ReadBytes(fileName, key);
        }

        private void DeleteFile(string fileName)
        {
            try
            {
                fileRepository.Delete(fileName);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// The repository could not store a file (e.g. the disk is full), so retrying is pointless.
        /// </summary>
        private class FileWriteException : Exception
        {
            public FileWriteException(string fileName, Exception inner)
                : base("Can't write " + fileName, inner)
            {
            }
        }

        /// <summary>
        /// Downloads one single: files the reader forces come first, then, once StartDownload was
        /// called, every page in Index order. A page's hidden object images are fetched before the
        /// page, so a downloaded page can be shown with its objects. Progress counts pages.
        /// </summary>
        private class SingleFileManager : ISingleFileManager
        {
            private static readonly TimeSpan WaitDelay = TimeSpan.FromSeconds(1);
            /// <summary>
            /// A page that fails this many times in a run is skipped until the next start.
            /// </summary>
            private const int MaxAttempts = 5;

            private readonly FileManager owner;
            private readonly PurchasedSingle single;
            private readonly object locker = new object();
            // One file operation at a time per single, shared by the loop and GetPageImageAsync.
            private readonly SemaphoreSlim fileLock = new SemaphoreSlim(1, 1);
            private readonly List<ReaderFile> forcedFiles = new List<ReaderFile>();
            private readonly List<ReaderFile> waitingFiles = new List<ReaderFile>();
            private readonly Dictionary<int, int> failures = new Dictionary<int, int>();

            private CancellationTokenSource cancellation;
            private bool isRequested;
            private bool isPaused;
            private bool isRunning;

            public SingleFileManager(FileManager owner, PurchasedSingle single)
            {
                this.owner = owner;
                this.single = single;
                int downloaded, total;
                Count(out downloaded, out total);
                Progress = new ProgressReporter(downloaded, total);
            }

            public ProgressReporter Progress { get; }

            public bool IsCompleted
            {
                get
                {
                    var pages = single.Pages;
                    return pages.Count > 0 && pages.All(p => p.IsDownloaded);
                }
            }

            public void StartDownload()
            {
                lock (locker)
                {
                    isRequested = true;
                    isPaused = false;
                    failures.Clear();
                    EnsureRunning();
                }
            }

            /// <summary>
            /// Stops after the file being fetched; files the reader forces still download.
            /// </summary>
            public void PauseDownload()
            {
                lock (locker)
                {
                    isRequested = false;
                    isPaused = true;
                }
                int downloaded, total;
                Count(out downloaded, out total);
                if (!IsComplete(downloaded, total))
                {
                    Progress.Report(new ProgressArgs(downloaded, total, ProgressState.Paused));
                }
            }

            /// <summary>
            /// Stops at once; a file being fetched is dropped.
            /// </summary>
            public void AbortDownload()
            {
                lock (locker)
                {
                    isRequested = false;
                    isPaused = false;
                    forcedFiles.Clear();
                    waitingFiles.Clear();
                    cancellation?.Cancel();
                    cancellation = null;
                    isRunning = false;
                }
                RaiseUpdateState();
            }

            /// <summary>
            /// Aborts and deletes every downloaded file of the single, storing the pages and hidden
            /// objects as not downloaded.
            /// </summary>
            public void DeleteContent()
            {
                List<Page> pages;
                List<HiddenObject> hiddenObjects;
                var files = new List<string>();
                lock (locker)
                {
                    isRequested = false;
                    isPaused = false;
                    forcedFiles.Clear();
                    waitingFiles.Clear();
                    cancellation?.Cancel();
                    cancellation = null;
                    isRunning = false;

                    // Cleared under the lock, so a download finishing now can't mark them again.
                    pages = single.Pages.Where(p => p.IsDownloaded).ToList();
                    hiddenObjects = single.HiddenObjects.Where(h => h.IsDownloaded).ToList();
                    foreach (var page in pages)
                    {
                        files.Add(page.LocalPath);
                        page.LocalPath = null;
                    }
                    foreach (var hiddenObject in hiddenObjects)
                    {
                        files.Add(hiddenObject.LocalPath);
                        hiddenObject.LocalPath = null;
                    }
                }
                foreach (var file in files)
                {
                    owner.DeleteFile(file);
                }
                foreach (var page in pages)
                {
                    single.SavePageState(page);
                }
                foreach (var hiddenObject in hiddenObjects)
                {
                    single.SaveHiddenObjectState(hiddenObject);
                }
                RaiseUpdateState();
            }

            public void Unregister()
            {
                AbortDownload();
                owner.Unregister(this);
            }

            /// <summary>
            /// Reports the page counts again; while downloading the state is kept, otherwise it
            /// becomes Complete, Paused (partly downloaded or paused) or None.
            /// </summary>
            public void RaiseUpdateState()
            {
                int downloaded, total;
                Count(out downloaded, out total);
                ProgressState state;
                lock (locker)
                {
                    state = isRunning ? ProgressState.NoChange : GetRestingState(downloaded, total);
                }
                Progress.Report(new ProgressArgs(downloaded, total, state));
            }

            public void SetRequestPagedState()
            {
                Progress.Report(new ProgressArgs(state: ProgressState.LoadingPages));
            }

            /// <summary>
            /// Moves the file to the head of the queue; its canvas is told once it is stored, at
            /// once when it already is.
            /// </summary>
            public void ForceDownload(ReaderFile file)
            {
                if (file == null)
                {
                    return;
                }
                if (file.IsDownloaded)
                {
                    file.Canvas?.UpdateSources();
                    return;
                }
                lock (locker)
                {
                    forcedFiles.Remove(file);
                    forcedFiles.Insert(0, file);
                    if (!waitingFiles.Contains(file))
                    {
                        waitingFiles.Add(file);
                    }
                    failures.Remove(file.Index);
                    EnsureRunning();
                }
            }

            /// <summary>
            /// Bytes of the file holding the printed page pageNumber (1-based, counted as the reader
            /// counts them); the file is downloaded first when it is missing.
            /// </summary>
            public async Task<byte[]> GetPageImageAsync(int pageNumber)
            {
                var page = FindPage(pageNumber);
                if (page == null)
                {
                    throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "No such page");
                }
                if (!owner.isStarted)
                {
                    throw new InvalidOperationException("Downloads are not started");
                }
                if (!page.IsDownloaded)
                {
                    if (!owner.CanDownload)
                    {
                        throw new InvalidOperationException("Downloading is not allowed now");
                    }
                    await DownloadPageAsync(page, CancellationToken.None).ConfigureAwait(false);
                    NotifyWaitingFiles();
                    RaiseUpdateState();
                }
                var path = page.LocalPath;
                return await Task.Run(() => owner.ReadFile(path)).ConfigureAwait(false);
            }

            /// <summary>
            /// Starts the download loop unless it runs. Call under locker.
            /// </summary>
            private void EnsureRunning()
            {
                if (isRunning)
                {
                    return;
                }
                isRunning = true;
                cancellation = new CancellationTokenSource();
                var token = cancellation.Token;
                Task.Run(() => RunAsync(token));
            }

            private async Task RunAsync(CancellationToken token)
            {
                try
                {
                    while (true)
                    {
                        Page page;
                        bool requested;
                        lock (locker)
                        {
                            if (token.IsCancellationRequested)
                            {
                                // Aborted: AbortDownload has already reset and reported the state.
                                return;
                            }
                            page = PickNext();
                            if (page == null)
                            {
                                isRunning = false;
                                cancellation = null;
                                break;
                            }
                            requested = isRequested;
                        }

                        if (!owner.CanDownload)
                        {
                            ReportState(ProgressState.Waiting);
                            await Task.Delay(WaitDelay, token).ConfigureAwait(false);
                            continue;
                        }

                        ReportState(requested ? ProgressState.InProgress : ProgressState.NoChange);
                        try
                        {
                            await DownloadPageAsync(page, token).ConfigureAwait(false);
                            lock (locker)
                            {
                                failures.Remove(page.Index);
                            }
                        }
                        catch (OperationCanceledException) when (token.IsCancellationRequested)
                        {
                            throw;
                        }
                        catch (FileWriteException e)
                        {
                            // Storage refuses files: stop here, leaving what is downloaded.
                            Logger.Error(e);
                            lock (locker)
                            {
                                isRequested = false;
                                isPaused = true;
                                forcedFiles.Clear();
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                            int count;
                            lock (locker)
                            {
                                failures.TryGetValue(page.Index, out count);
                                failures[page.Index] = ++count;
                            }
                            ReportState(ProgressState.Waiting);
                            // Backs off 2, 4, 6, 8 s before the page is given up for this run.
                            await Task.Delay(TimeSpan.FromSeconds(2 * count), token).ConfigureAwait(false);
                        }
                        NotifyWaitingFiles();
                        ReportState(ProgressState.NoChange);
                    }
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    lock (locker)
                    {
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                        isRunning = false;
                        cancellation = null;
                    }
                }
                RaiseUpdateState();
            }

            /// <summary>
            /// The next page with anything to fetch: forced files first, then, if downloading was
            /// asked for, the first such page by Index. Call under locker.
            /// </summary>
            private Page PickNext()
            {
                var pages = single.Pages;
                while (forcedFiles.Count > 0)
                {
                    var file = forcedFiles[0];
                    var page = pages.FirstOrDefault(p => p.Index == file.Index);
                    if (page != null && NeedsDownload(page))
                    {
                        return page;
                    }
                    forcedFiles.RemoveAt(0);
                }
                return isRequested ? pages.OrderBy(p => p.Index).FirstOrDefault(NeedsDownload) : null;
            }

            private bool NeedsDownload(Page page)
            {
                int count;
                if (failures.TryGetValue(page.Index, out count) && count >= MaxAttempts)
                {
                    return false;
                }
                return !page.IsDownloaded || GetMissingObjects(page).Any();
            }

            /// <summary>
            /// Hidden objects of the page not found yet and not downloaded; found ones are never
            /// drawn.
            /// </summary>
            private IEnumerable<HiddenObject> GetMissingObjects(Page page)
            {
                return single.HiddenObjects.Where(h =>
                    h.PageIndex == page.Index
                    && !h.WasFound
                    && !h.IsDownloaded
                    && !string.IsNullOrWhiteSpace(h.RemotePath));
            }

            private async Task DownloadPageAsync(Page page, CancellationToken token)
            {
                await fileLock.WaitAsync(token).ConfigureAwait(false);
                try
                {
                    List<HiddenObject> hiddenObjects;
                    lock (locker)
                    {
                        hiddenObjects = GetMissingObjects(page).ToList();
                    }
                    foreach (var hiddenObject in hiddenObjects)
                    {
                        var fileName = string.Format("hidden/{0}/{1}", hiddenObject.SingleId, hiddenObject.Id);
                        await owner.DownloadFileAsync(hiddenObject.RemotePath, fileName, token).ConfigureAwait(false);
                        Commit(fileName, token, () => hiddenObject.LocalPath = fileName);
                        single.SaveHiddenObjectState(hiddenObject);
                    }

                    if (!page.IsDownloaded)
                    {
                        var fileName = string.Format("pages/{0}/{1}", page.SingleId, page.Id);
                        await owner.DownloadFileAsync(page.ExternalPath, fileName, token).ConfigureAwait(false);
                        Commit(fileName, token, () => page.Succsess(fileName));
                        single.SavePageState(page);
                    }
                }
                finally
                {
                    fileLock.Release();
                }
            }

            /// <summary>
            /// Marks a stored file as downloaded unless the download was aborted meanwhile; then
            /// the file is deleted again.
            /// </summary>
            private void Commit(string fileName, CancellationToken token, Action markDownloaded)
            {
                lock (locker)
                {
                    if (!token.IsCancellationRequested)
                    {
                        markDownloaded();
                        return;
                    }
                }
                owner.DeleteFile(fileName);
                token.ThrowIfCancellationRequested();
            }

            /// <summary>
            /// Tells the canvases of forced files that are now downloaded.
            /// </summary>
            private void NotifyWaitingFiles()
            {
                List<ReaderFile> done;
                lock (locker)
                {
                    done = waitingFiles.Where(f => f.IsDownloaded).ToList();
                    foreach (var file in done)
                    {
                        waitingFiles.Remove(file);
                    }
                }
                foreach (var file in done)
                {
                    file.Canvas?.UpdateSources();
                }
            }

            private void ReportState(ProgressState state)
            {
                int downloaded, total;
                Count(out downloaded, out total);
                Progress.Report(new ProgressArgs(downloaded, total, state));
            }

            private ProgressState GetRestingState(int downloaded, int total)
            {
                if (IsComplete(downloaded, total))
                {
                    return ProgressState.Complete;
                }
                return isPaused || downloaded > 0 ? ProgressState.Paused : ProgressState.None;
            }

            private static bool IsComplete(int downloaded, int total)
            {
                return total > 0 && downloaded == total;
            }

            private void Count(out int downloaded, out int total)
            {
                var pages = single.Pages;
                total = pages.Count;
                downloaded = pages.Count(p => p.IsDownloaded);
            }

            /// <summary>
            /// Printed pages are numbered from 1 through the files in Index order; a file holds
            /// PagesCount pages (at least one), as in ReaderFile.
            /// </summary>
            private Page FindPage(int pageNumber)
            {
                var number = 1;
                foreach (var page in single.Pages.OrderBy(p => p.Index))
                {
                    var count = page.PagesCount > 0 ? page.PagesCount : 1;
                    if (pageNumber >= number && pageNumber < number + count)
                    {
                        return page;
                    }
                    number += count;
                }
                return null;
            }
        }
    }
}
