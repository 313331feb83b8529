/*
 * Drives the app as the host composes it, against one in-process backend that the LibraryBackend
 * fixture starts for all of LibraryReaderTests. Each test makes a new reader account owning chosen
 * singles, starts the app on a fresh data folder, signs in and taps to the Library section. From
 * there everything goes through Tap, WaitIdle and Snapshot, and assertions compare lines of the
 * rendered screen with what Server.Read finds in the backend's store. Start or StartAs must run
 * first, because Tap, Reader and Progress use the host and user they set. ReaderModelTests instead
 * drives the reader model alone, with no host or backend, on a hand-built five-page single.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Models.Reader;
using EvdaLor.Server;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Reader;
using Xunit;
using ComicsReader = EvdaLor.Models.Reader.Reader;
using ReadingStatus = EvdaLor.API.ReadingStatus;
using Rectangle = EvdaLor.Models.Reader.ComicsMath.Rectangle;

namespace EvdaLor.Tests
{
    /// <summary>One backend for the library's and reader's tests: each test signs in a reader of its own.</summary>
    public sealed class LibraryBackend : IDisposable
    {
        /// <summary>
        /// Every reader NewReader makes gets this password, and StartAs signs in with it.
        /// </summary>
        public const string Password = "pagelamp5";
        /// <summary>
        /// Counts readers made so far; the Interlocked increment keeps each email unique even when
        /// two calls overlap.
        /// </summary>
        private int readers;

        /// <summary>
        /// Started once, when xUnit builds this fixture for LibraryReaderTests, and shared by all
        /// its tests until Dispose below stops it.
        /// </summary>
        public BackendServer Server { get; } = BackendServer.Start();

        /// <summary>A new reader owning the singles (as Mirela: 101, The Lantern Keepers #1, 5 pages and 12
        /// frames, the cover alone, a brass key on page 3; 201, Saltmarsh Detectives #1, 4 pages).</summary>
        public (int Id, string Email) NewReader(params int[] owns)
        {
            var email = $"libreader{Interlocked.Increment(ref readers)}@evdalor.test";
            // Server.Read is used here to change the store as well as read it, and the lambda's
            // return value carries the new user's id out.
            var id = Server.Read(store =>
            {
                var user = store.NewUser(DateTime.UtcNow);
                user.Email = email;
                user.Nickname = "libreader" + user.Id;
                store.SetPassword(user, Password);
                // An empty owns array leaves the library empty, which is what the empty-library
                // test relies on.
                foreach (var single in owns)
                    store.AddToLibrary(user, single, DateTime.UtcNow);
                return user.Id;
            });
            return (id, email);
        }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// The library, downloads and the reader, as the user runs them: the app the host composes, signed
    /// in, on a fresh device (data folder).
    /// </summary>
    [Collection(AppCollection.Name)]
    public class LibraryReaderTests : IClassFixture<LibraryBackend>, IDisposable
    {
        /// <summary>
        /// The shared fixture; the server below is taken from it once, so all tests talk to the
        /// same backend.
        /// </summary>
        private readonly LibraryBackend backend;
        private readonly BackendServer server;
        /// <summary>
        /// Every data folder StartAs makes is kept here so Dispose can delete them all, including
        /// those of apps already replaced.
        /// </summary>
        private readonly List<string> folders = new List<string>();
        /// <summary>
        /// Replaced by each StartAs; null until a test starts the app.
        /// </summary>
        private HostedApp host;
        /// <summary>
        /// The backend id of the reader Start made; a later StartAs with an email keeps it, so
        /// Progress still reads that reader's records.
        /// </summary>
        private int user;

        /// <summary>
        /// xUnit passes the same fixture to the new instance it makes for each test.
        /// </summary>
        public LibraryReaderTests(LibraryBackend backend)
        {
            this.backend = backend;
            server = backend.Server;
        }

        public void Dispose()
        {
            // host is null when a test never started the app.
            host?.Dispose();
            // Where(Directory.Exists) skips folders the app never created, so Delete is not called
            // on a missing path.
            foreach (var folder in folders.Where(Directory.Exists))
                Directory.Delete(folder, recursive: true);
        }

        /// <summary>A new reader owning the singles, signed in on the Library section.</summary>
        private void Start(int[] owns = null, string network = null)
        {
            // Only null falls back to singles 101 and 201; an empty array is kept, giving a reader
            // who owns nothing.
            var reader = backend.NewReader(owns ?? new[] { 101, 201 });
            user = reader.Id;
            StartAs(reader.Email, network);
        }

        /// <summary>The app on a fresh device, signed in as the reader, on the Library section.</summary>
        private void StartAs(string email, string network = null)
        {
            // The previous app is disposed first, so only one app runs at a time.
            host?.Dispose();
            // A new folder per start acts as a new device: downloaded pages and the reader's modes
            // from the previous app are not there.
            folders.Add(Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N")));
            host = new HostedApp(new HostSettings { ApiUrl = server.ApiUrl, DataFolder = folders.Last(), Network = network });
            // Waits for start-up to settle before signing in.
            host.WaitIdle();
            // Result blocks until the login task completes; the test stops here unless the backend
            // accepted the reader.
            Assert.True(host.RunAsync(() => host.Resolve<IUserService>().LoginAsync(email, LibraryBackend.Password)).Result.IsSuccess);
            // Every test therefore begins on the Library section.
            Tap("Library");
        }

        /// <summary>
        /// Waiting for idle before the snapshot makes the returned screen show the outcome of the
        /// tap, not a half-finished state.
        /// </summary>
        private string Tap(string text)
        {
            host.Tap(text);
            host.WaitIdle();
            return host.Snapshot();
        }

        /// <summary>The reader's page as ReaderSurface draws it: "page 2 - 3 / 5 — frame 1 of page 2 — …".</summary>
        private string Page(string screen) => screen.Split('\n').FirstOrDefault(l => l.StartsWith("page ")) ?? "";

        /// <summary>
        /// For example, TapPage("right") returns only the page line after the tap, such as "page 2
        /// - 3 / 5 — frame 1 of page 2 — …"; an empty string means no page line is on screen.
        /// </summary>
        private string TapPage(string text) => Page(Tap(text));

        /// <summary>
        /// Polls the screen for work that finishes in the background, such as downloads.
        /// </summary>
        private string Until(Func<string, bool> shows)
        {
            var screen = "";
            // Takes up to 100 snapshots with 100 ms sleeps between them, about ten seconds in all;
            // if the condition never holds, the last snapshot is returned and the caller's
            // assertion on it fails.
            for (var i = 0; i < 100 && !shows(screen = host.Snapshot()); i++)
                Thread.Sleep(100);
            return screen;
        }

        private string[] PageFiles(int singleId)
        {
            // Downloaded pages lie under pages/<single id> in the app's files folder.
            var folder = Path.Combine(host.FilesFolder, "pages", singleId.ToString());
            // A missing folder counts as no pages, so Assert.Empty also holds after a delete has
            // removed the folder.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        /// <summary>
        /// Reads the reader's library record for the single as the backend holds it.
        /// </summary>
        private LibraryRecord Progress(int singleId) => server.Read(store => store.Users[user].Library[singleId]);

        /// <summary>
        /// Looked up again on each use, so it follows the reader view model currently shown.
        /// </summary>
        private ReaderViewModel Reader => host.ViewModel<ReaderViewModel>();

        #region The jobs

        [Fact]
        public void TheLibraryShowsThePurchasedSinglesAndSeries_AndRefreshBringsANewPurchase()
        {
            Start();
            var screen = host.Snapshot();
            Assert.Contains("-- PhoneLibraryPage (LibraryViewModel)", screen);
            Assert.Contains("• [Recently purchased]", screen);
            Assert.All(new[] { "First Light", "Tidewater Ledger", "• [The Lantern Keepers]", "• [Saltmarsh Detectives]" }, t => Assert.Contains(t, screen));
            Assert.DoesNotContain("Drowned Bell", screen);

            // Bought on another device: a refresh within ten seconds of the last load is ignored, a later one brings it.
            server.Read(store => { store.AddToLibrary(store.Users[user], 102, DateTime.UtcNow); return 0; });
            // This refresh comes within ten seconds of the load at sign-in, so it is ignored and
            // the new single stays hidden.
            Assert.DoesNotContain("Drowned Bell", Tap("Refresh"));
            // After a full ten-second sleep the last load is more than ten seconds old, so the
            // next refresh is taken.
            Thread.Sleep(TimeSpan.FromSeconds(10));
            Assert.Contains("Drowned Bell", Tap("Refresh"));
        }

        [Fact]
        public void AnEmptyLibraryOffersTheFreeComicsAndTheWayToTheShop()
        {
            // An empty array, not null, so Start does not fall back to the default singles.
            Start(owns: new int[0]);
            var screen = host.Snapshot();
            Assert.DoesNotContain("Recently purchased", screen);
            Assert.Contains("• [Free comics]", screen);
            Assert.Contains("[Buy Free]", screen);
            Assert.False(host.ViewModel<LibraryViewModel>().HasContent);

            Tap("GotoShop");
            Assert.NotNull(host.ViewModel<ShopViewModel>());
        }

        [Fact]
        public void DownloadStoresThePagesUnderTheUsersKey_AndDeleteRemovesThem()
        {
            Start();
            Tap("First Light > Download");
            // Download runs in the background, so the screen is polled until the status reads 5 of
            // 5 pages.
            var screen = Until(s => s.Contains("(Complete 5/5)"));
            Assert.Contains("First Light — Nell joins the guild on the longest night of the year. — 0.01 MB (Complete 5/5)", screen);
            Assert.Equal(5, PageFiles(101).Length);
            // The hidden object's file is stored under hidden/<single id>/<object id>; 9001 is the
            // brass key on page 3 of single 101.
            Assert.True(File.Exists(Path.Combine(host.FilesFolder, "hidden", "101", "9001")));
            // Stored scrambled, read back with the user's id, as the reader reads them.
            var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            // On disk the page does not begin with the signature, while ReadBytes given the user's
            // id returns bytes that do.
            Assert.NotEqual(png, File.ReadAllBytes(PageFiles(101)[0]).Take(4));
            Assert.Equal(png, host.Resolve<IFileRepository>().ReadBytes("pages/101/101001", user).Take(4));

            screen = Tap("First Light > Delete");
            // After the delete the status falls back to None with a 0/0 page count.
            Assert.Contains("First Light — Nell joins the guild on the longest night of the year. — 0.01 MB (None 0/0)", screen);
            Assert.Empty(PageFiles(101));
            Assert.False(File.Exists(Path.Combine(host.FilesFolder, "hidden", "101", "9001")));
        }

        [Fact]
        public void ReadOpensTheComicAtItsFirstFrame_FromThePagesDownloaded()
        {
            Start();
            var screen = Tap("Tidewater Ledger > Read");
            Assert.Equal("Saltmarsh Detectives #1: The Tidewater Ledger", Reader.ComicsName);
            Assert.Equal("page 1 / 4 — frame 0 of page 1 — Centrefold pages, frame by frame", Page(screen));
            // Reading without a download still fetches the first page, which is then found on disk
            // below.
            Assert.Contains("page image pages/201/201001 800x1200", screen);
            Assert.True(File.Exists(Path.Combine(host.FilesFolder, "pages", "201", "201001")));

            // Back leaves the reader and returns to the library.
            host.Back();
            host.WaitIdle();
            Assert.NotNull(host.ViewModel<LibraryViewModel>());
        }

        [Fact]
        public void TheReaderMovesFrameByFrameAndPageByPage_ZoomsByDoubleTap_AndSwitchesToPageMode()
        {
            Start();
            Tap("First Light > Read");
            // Frame by frame: the cover alone, then the spread of pages 2 and 3, left page first.
            Assert.Equal("page 2 - 3 / 5 — frame 1 of page 2 — Centrefold pages, frame by frame — zoomed to 0.02 0.04 0.46x0.44", TapPage("right"));
            Assert.Equal("page 2 - 3 / 5 — frame 2 of page 2 — Centrefold pages, frame by frame — zoomed to 0.02 0.52 0.46x0.44", TapPage("right"));
            // After the left page's two frames, the third right moves on to the right page's first
            // frame.
            Assert.StartsWith("page 2 - 3 / 5 — frame 3 of page 3", TapPage("right"));
            Assert.StartsWith("page 2 - 3 / 5 — frame 2 of page 2", TapPage("left"));
            // A double tap shows the whole spread, and then a tap turns it.
            Assert.Equal("page 2 - 3 / 5 — frame 5 of page 3 — Centrefold pages, whole page", TapPage("reader double 0.5 0.5"));
            // In whole-page mode a right turns a whole spread: from 2 - 3 to 4 - 5, whose last
            // frame is 11.
            Assert.Equal("page 4 - 5 / 5 — frame 11 of page 5 — Centrefold pages, whole page", TapPage("right"));
            Assert.Equal("page 2 - 3 / 5 — frame 5 of page 3 — Centrefold pages, whole page", TapPage("left"));
            // The middle shows the menus; the settings dialog sets page by page.
            Assert.Contains("2 - 3 / 5", Tap("middle"));
            Tap("ico_menu");
            Assert.NotNull(host.ViewModel<ReaderSettingsViewModel>());
            // Switching to page by page from the 2 - 3 spread lands on page 3, still showing the
            // whole page.
            Assert.Equal("page 3 / 5 — frame 5 of page 3 — Page pages, whole page", TapPage("Page by page"));
            Assert.Equal("page 4 / 5 — frame 9 of page 4 — Page pages, whole page", TapPage("right"));
            // A double tap zooms to the frame nearest the point.
            Assert.Equal("page 4 / 5 — frame 8 of page 4 — Page pages, frame by frame — zoomed to 0.52 0.36 0.44x0.28", TapPage("reader double 0.9 0.5"));
            // The modes stay this device's: the comic reopens in them.
            host.Back();
            host.WaitIdle();
            // Reopened, the comic keeps page mode, frame-by-frame mode and the place: the modes
            // are saved on this device.
            Assert.Equal("page 4 / 5 — frame 8 of page 4 — Page pages, frame by frame — zoomed to 0.52 0.36 0.44x0.28", TapPage("First Light > Read"));
        }

        [Fact]
        public void ReadingProgressIsSavedToTheBackend_AndRestoredOnAnotherDevice()
        {
            Start();
            Tap("First Light > Read");
            // Two rights from the cover reach frame 2 of page 2.
            TapPage("right");
            TapPage("right");
            // Leaving the reader is what saves the progress, which the backend then holds as page
            // 2, frame 2, in progress.
            host.Back();
            host.WaitIdle();
            var progress = Progress(101);
            Assert.Equal((2, 2, ReadingStatus.InProgress), (progress.CurrentPage, progress.CurrentFrame, progress.Status));

            // The same reader signs in on a new device folder, so the place can come only from the
            // backend.
            StartAs(server.Read(store => store.Users[user].Email));
            Assert.StartsWith("page 2 - 3 / 5 — frame 2 of page 2", TapPage("First Light > Read"));
        }

        [Fact]
        public void AHiddenObjectTappedIsFound_OnTheBackendToo()
        {
            Start();
            Tap("First Light > Read");
            // Four rights from the cover reach frame 4 of page 3, where the brass key's button
            // appears.
            for (var i = 0; i < 4; i++)
                TapPage("right");
            var screen = host.Snapshot();
            Assert.StartsWith("page 2 - 3 / 5 — frame 4 of page 3", Page(screen));
            Assert.Contains("[object at 0.52 0.39]", screen);

            // Tapping the object finds it without moving the page, removes its button and records
            // id 9001 as found on the backend.
            screen = Tap("object at 0.52 0.39");
            Assert.StartsWith("page 2 - 3 / 5 — frame 4 of page 3", Page(screen));
            Assert.Contains("found: Brass key", screen);
            Assert.DoesNotContain("object at", screen);
            Assert.Contains(9001, server.Read(store => store.Users[user].FoundHiddenObjects.ToList()));
        }

        /// <summary>Reads single 101 to its end: the whole page, three turns, past the last; the review
        /// panel shown the first time is skipped.</summary>
        private string ReadToTheEnd(string single, int turns)
        {
            // Opens the single and double-taps the middle to show whole pages or spreads, so each
            // right turns a whole one.
            Tap(single + " > Read");
            Tap("reader double 0.5 0.5");
            // Single 101 needs three turns: cover to 2 - 3, to 4 - 5, then past the last spread to
            // the promotion.
            for (var i = 0; i < turns; i++)
                Tap("right");
            Assert.NotNull(Reader.Promotion);
            // Skip closes the review panel and returns the screen with the promotion.
            return Tap("Skip");
        }

        [Fact]
        public void AfterTheLastPageThePromotionOffersTheNextIssue_ReadInPlace_AndBackIsTheLastPage()
        {
            Start(owns: new[] { 101, 102 });
            var screen = ReadToTheEnd("First Light", 3);
            // The next issue, 102, is owned, so the promotion offers Read rather than a purchase.
            Assert.Contains("== promotion\nNext issue\n  • The Lantern Keepers #2: The Drowned Bell — A bell rings under the harbour where no bell should be.\n    [Read]\n" + AppResources.ReaderRelatedIssues, screen);
            Assert.InRange(Reader.Promotion.RelatedSingles.Count, 1, 3);

            // A left from the promotion goes back to the last spread and clears the promotion; the
            // right below brings it back.
            Assert.StartsWith("page 4 - 5 / 5", TapPage("left"));
            Assert.Null(Reader.Promotion);
            Tap("right");
            // The next issue opens in the same reader at its first page and frame, with no
            // promotion.
            Assert.Equal("page 1 / 5 — frame 0 of page 1 — Centrefold pages, frame by frame", TapPage("Drowned Bell > Read"));
            Assert.Equal("The Lantern Keepers #2: The Drowned Bell", Reader.ComicsName);
            Assert.Null(Reader.Promotion);
        }

        [Fact]
        public void ThePromotionSellsTheNextIssueNotOwned_ThenReadsIt_AndAfterTheLastIssueNotifiesOfNewOnes()
        {
            // The reader owns issues 1 and 3 but not 102, the next issue after 101.
            Start(owns: new[] { 101, 103 });
            ReadToTheEnd("First Light", 3);
            // With 102 not owned the promotion offers only a purchase, so there is no Read control
            // to tap and the host throws.
            Assert.Throws<Host.Rendering.InputException>(() => host.Tap("Drowned Bell > Read"));
            // Marks the next purchase as paid at a price tier read from the backend's store.
            HostedApp.SetNextPurchasePaid(server.Read(store => store.Prices[2].TierId));
            Tap("Drowned Bell > Purchase");
            Assert.True(server.Read(store => store.Owns(store.Users[user], 102)));
            // Confirming the purchased dialog opens the new issue at its start.
            Assert.Equal("page 1 / 5 — frame 0 of page 1 — Centrefold pages, frame by frame", TapPage(AppResources.ReaderPurchasedDialogYes));
            Assert.Equal("The Lantern Keepers #2: The Drowned Bell", Reader.ComicsName);

            host.Back();
            host.WaitIdle();
            // The badge dialog after the first purchase may or may not be up, so it is closed only
            // if shown.
            if (host.Snapshot().Contains("[Wow!]"))
                Tap("Wow!"); // the first purchase's badge
            // Ash over Varnel has four turns, and no later issue follows it, so the promotion
            // announces a release soon and offers no next issue.
            var screen = ReadToTheEnd("Ash over Varnel", 4);
            Assert.Contains("== promotion\n" + AppResources.ReaderNewReleaseSoon, screen);
            Assert.DoesNotContain(AppResources.ReaderNextIssue, screen);
            // Tapping the notify option checks it and sets the user's series notification flag
            // under key 10 on the backend.
            Tap(AppResources.ReaderSeriesNotify);
            Assert.Contains("(x) " + AppResources.ReaderSeriesNotify, host.Snapshot());
            Assert.True(server.Read(store => store.Users[user].SeriesNotifications[10]));
        }

        #endregion

        #region The rules they rest on

        [Fact]
        public void OnAMobileNetworkWifiOnlyStopsReadingWithItsDialog_TheDownloadsWaitForWifiUnlessPaused()
        {
            // The app starts on a mobile network, with single 102 owned as well so it can be read
            // later.
            Start(new[] { 101, 102, 201 }, "mobile");
            var screen = Tap("First Light > Read");
            Assert.NotNull(host.ViewModel<NoWifiDialogViewModel>());
            Assert.DoesNotContain("ReaderView", screen);
            // The read that was refused leaves the single's download waiting at 0 of 5 pages.
            Assert.Contains("(Waiting 0/5)", screen);
            host.Back();
            Tap("Tidewater Ledger > Download");
            Assert.NotNull(host.ViewModel<NoWifiDialogViewModel>());
            host.Back();
            // Pause stops the second download from waiting for Wi-Fi.
            Assert.Contains("(Paused 0/4)", Tap("Tidewater Ledger > Pause"));

            // On Wi-Fi the waiting download goes on by itself; a paused one waits to be asked again.
            host.Network = null;
            Assert.Contains("(Complete 5/5)", Until(s => s.Contains("(Complete 5/5)")));
            Assert.Contains("(Paused 0/4)", host.Snapshot());
            Assert.Empty(PageFiles(201));
            // Asking again on Wi-Fi starts the download with no dialog.
            Tap("Tidewater Ledger > Download");
            Assert.Null(host.ViewModel<NoWifiDialogViewModel>());
            Assert.Contains("(Complete 4/4)", Until(s => s.Contains("(Complete 4/4)")));

            // The dialog leads to the settings: downloads allowed on any network, a mobile one opens the
            // reader and brings the pages.
            host.Network = "mobile";
            Tap("Drowned Bell > Read");
            Tap("Open settings");
            Assert.NotNull(host.ViewModel<ViewModels.Profile.ProfileSettingsViewModel>());
            // Turning the Wi-Fi-only setting off, then saving, lets the reader open and load pages
            // on the mobile network.
            Assert.Contains("Download over Wi-Fi only\n(off)", Tap("Download over Wi-Fi only > on"));
            Tap("Save");
            Assert.StartsWith("page 1 / 5", TapPage("Drowned Bell > Read"));
            Assert.Contains("page image pages/102/102001 800x1200", Until(s => s.Contains("page image pages/102/102001")));
        }

        [Fact]
        public void ReaderTaps_LeftAndRightThirdsMove_TheMiddleTogglesTheMenus_AHiddenObjectComesFirst()
        {
            Start();
            Tap("Tidewater Ledger > Read");
            Assert.False(Reader.IsTopMenuVisible);
            // A tap at x 0.5 falls in the middle third: it shows the menus and leaves the place
            // unchanged.
            Assert.Equal("page 1 / 4 — frame 0 of page 1 — Centrefold pages, frame by frame", TapPage("reader 0.5 0.5"));
            Assert.True(Reader.IsTopMenuVisible);
            // x 0.7 lies in the right third, so the reader moves on and the menus are hidden
            // again.
            Assert.StartsWith("page 2 - 3 / 4 — frame 1 of page 2", TapPage("reader 0.7 0.5"));
            Assert.False(Reader.IsTopMenuVisible);
            Assert.StartsWith("page 2 - 3 / 4 — frame 2 of page 2", TapPage("reader 0.9 0.1"));
            // The pocket watch lies under the right third here: the tap takes it and doesn't move.
            var screen = Tap("reader 0.87 0.55");
            Assert.StartsWith("page 2 - 3 / 4 — frame 2 of page 2", Page(screen));
            Assert.Contains("found: Pocket watch", screen);
            // Taps at x 0.1 lie in the left third and move back, down to the cover.
            Assert.StartsWith("page 2 - 3 / 4 — frame 1 of page 2", TapPage("reader 0.1 0.5"));
            Assert.StartsWith("page 1 / 4", TapPage("reader 0.1 0.5"));
        }

        [Fact]
        public void OfflineADownloadedComicReadsFromTheDevice_AtTheProgressLastSynced()
        {
            Start();
            Tap("First Light > Download");
            Until(s => s.Contains("(Complete 5/5)"));
            // With no network the reader works only from the device.
            host.Network = "none";
            // The backend's progress for 101 is moved to page 4 behind the app's back.
            server.Read(store => { store.Users[user].Library[101].CurrentPage = 4; return 0; });
            var screen = Tap("First Light > Read");
            // Offline the reader opens at the cover, not at page 4, and reads its first page from
            // the downloaded files.
            Assert.Equal("page 1 / 5 — frame 0 of page 1 — Centrefold pages, frame by frame", Page(screen));
            Assert.Contains("page image pages/101/101001 800x1200", screen);
            TapPage("right");
            // The turn made offline does not reach the backend, which still holds page 4.
            Assert.Equal(4, Progress(101).CurrentPage);
        }

        [Fact]
        public void TheLibrarysListPlacesAChangeQueuedBeforeAnEarlierBlockGrew()
        {
            Start();
            var earlier = new System.Collections.ObjectModel.ObservableCollection<object> { "a1" };
            var later = new System.Collections.ObjectModel.ObservableCollection<object> { "b1" };
            var list = host.Run(() =>
            {
                var inflater = new Utils.ViewModelInflater();
                // Two blocks of items; the inflater lists them one after the other in the order
                // they were added.
                inflater.AddCollection("earlier", () => earlier);
                inflater.AddCollection("later", () => later);
                inflater.Build();
                // The later block grows before the earlier one, so the earlier one's new item is
                // queued after an item of a later block.
                later.Add("b2");
                earlier.Add("a2");
                return inflater;
            });
            // Lets the queued changes reach the list before it is read.
            host.WaitIdle();
            // Each new item sits at the end of its own block: a2 before b1, though added after b2.
            Assert.Equal(new object[] { "a1", "a2", "b1", "b2" }, host.Run(() => list.ToArray()));
        }

        #endregion
    }

    /// <summary>
    /// The reader's model (Models/Reader): how a single's pages and frames become canvases and a frame
    /// order, how it moves, zooms, restores a saved place and takes hidden objects, and what the display
    /// plays from one state to the next. The single: five pages, the cover alone, frames numbered
    /// through the issue (1 + 2 + 3 + 1 + 2, shown 0..8), a hidden object on page 3.
    /// </summary>
    public class ReaderModelTests
    {
        private static PurchasedSingle Single()
        {
            // Frames per page: 1, 2, 3, 1 and 2, nine frames numbered 1 to 9, which the reader
            // shows as 0 to 8.
            var frames = new[] { 1, 2, 3, 1, 2 };
            var single = new PurchasedSingle(null) { Single = new DataModel.Single { Id = 7 } };
            // Each page stands alone in the file, and only the first, the cover, is marked
            // isolated, so it is never paired in a spread.
            single.Pages = frames.Select((_, i) => new DataModel.Page { Id = i + 1, Index = i + 1, PagesCount = 1, IsIsolated = i == 0 }).ToList();
            var number = 0;
            // The frames of a page are stacked down it: x 0.1, width 0.8, and frame k of n runs
            // from y k/n with height 1/n. For example, page 3's first frame covers y 0 to 1/3.
            single.Frames = frames.SelectMany((count, i) => Enumerable.Range(0, count).Select(k => new DataModel.Frame
            {
                Number = ++number, PageIndex = i + 1, Position = Rectangle.ByWidhHeight(0.1, (double)k / count, 0.8, 1.0 / count),
            })).ToList();
            // The hidden object covers x 0.6 to 0.8 and y 0.2 to 0.4 of page 3.
            single.HiddenObjects = new List<DataModel.HiddenObject> { new DataModel.HiddenObject { Id = 1, PageIndex = 3, Title = "Key", Position = Rectangle.ByWidhHeight(0.6, 0.2, 0.2, 0.2) } };
            return single;
        }

        /// <summary>
        /// By default: the cover, centrefold spreads, and frame-by-frame (Focused) reading.
        /// </summary>
        private static ComicsReader Open(int page = 1, int frame = 0, ReaderPageMode pages = ReaderPageMode.Centrefold, ReaderReadMode mode = ReaderReadMode.Focused) =>
            new ComicsReader(Single(), new ReadingState { PageNumber = page, FrameNumber = frame, PageMode = pages, ReadMode = mode, TotalPages = 5 });

        /// <summary>
        /// A place such as "2 - 3:4": the page or spread shown, then the frame number.
        /// </summary>
        private static string Place(IReader reader) => reader.PageNumber + ":" + reader.Display.Frame.FrameNumber;

        [Fact]
        public void FrameByFrameRunsThroughTheSpreadsLeftPageFirst_StopsAtBothEnds_AndTheLastPageMarksTheIssueRead()
        {
            var reader = Open();
            var places = new List<string> { Place(reader) };
            while (reader.GoNext())
                places.Add(Place(reader));
            // The cover is alone, then pages 2 and 3 form a spread with frames 1 to 5, and pages 4
            // and 5 a spread with frames 6 to 8. GoNext returns false after 8.
            Assert.Equal(new[] { "1:0", "2 - 3:1", "2 - 3:2", "2 - 3:3", "2 - 3:4", "2 - 3:5", "4 - 5:6", "4 - 5:7", "4 - 5:8" }, places);
            Assert.True(reader.State.IsRead);
            Assert.Equal((5, 8), (reader.State.PageNumber, reader.State.FrameNumber));
            // The right page's frames sit in the right half of the spread.
            for (var i = 0; i < 5; i++)
                reader.GoBack();
            Assert.Equal("2 - 3:3", Place(reader));
            // That frame is x 0.1, width 0.8 on page 3. On the spread, page 3 fills the right
            // half, so x becomes 0.5 + 0.1 × 0.5 = 0.55 and the width 0.8 × 0.5 = 0.4.
            Assert.Equal(Rectangle.ByWidhHeight(0.55, 0, 0.4, 1.0 / 3), reader.Display.Frame.Rectangle);
            // GoBack returns false once the cover's frame is reached.
            while (reader.GoBack())
            {
            }
            Assert.Equal("1:0", Place(reader));
        }

        [Fact]
        public void PageModeTurnsPageByPageOnTheLastFrame_AndZoomingPicksTheFrameNearest()
        {
            var reader = Open(mode: ReaderReadMode.Overview);
            // The first change switches to page mode and returns true; the same change again
            // returns false.
            Assert.True(reader.ChangeMode(ReaderPageMode.Page));
            Assert.False(reader.ChangeMode(ReaderPageMode.Page));
            var places = new List<string> { Place(reader) };
            while (reader.GoNext())
                places.Add(Place(reader));
            // In page mode with whole pages each page shows its last frame: 0, 2, 5, 6 and 8.
            Assert.Equal(new[] { "1:0", "2:2", "3:5", "4:6", "5:8" }, places);

            reader.GoBack();
            reader.GoBack();
            // Two steps back from 5:8 reach page 3. Zooming at y 0.1 picks the frame covering the
            // top third, frame 3.
            Assert.True(reader.ChangeMode(ReaderReadMode.Focused, 0.5f, 0.1f));
            Assert.Equal("3:3", Place(reader));
            // The reader already reads frame by frame, so the change returns false.
            Assert.False(reader.ChangeMode(ReaderReadMode.Focused, 0.5f, 0.9f));
            Assert.True(reader.ChangeMode(ReaderReadMode.Overview, 0, 0));
            // Back to the whole page, shown as page 3's last frame, 5.
            Assert.Equal("3:5", Place(reader));
        }

        [Fact]
        public void ASavedPlaceReopensAtItsFrame_ElseAtThePagesFirstFrame_AndAFinishedIssueFromTheStart()
        {
            // Frame 4 lies on page 3, so the spread reopens at that very frame.
            Assert.Equal("2 - 3:4", Place(Open(page: 3, frame: 4)));
            // Frame 8 is not on page 3, so the reader opens at page 3's first frame, 3, not the
            // spread's first.
            Assert.Equal("2 - 3:3", Place(Open(page: 3, frame: 8)));
            Assert.Equal("3:4", Place(Open(page: 3, frame: 4, pages: ReaderPageMode.Page)));
            // Page 5, frame 8 is the last place of the issue: the issue is marked read and reopens
            // from the cover.
            var finished = Open(page: 5, frame: 8);
            Assert.Equal("1:0", Place(finished));
            Assert.True(finished.State.IsRead);
        }

        [Fact]
        public void AHiddenObjectIsTakenAtItsPlaceOnTheSpreadOrPage_UntilFound()
        {
            // Opened at frame 3, on the 2 - 3 spread, where page 3 fills the right half.
            var reader = Open(page: 3, frame: 3);
            // On the spread the object's x range 0.6 to 0.8 becomes 0.8 to 0.9, so x 0.7 misses it
            // and x 0.85 hits it.
            Assert.Null(reader.GetHiddenObjectOrNull(0.7f, 0.3f));
            var found = reader.GetHiddenObjectOrNull(0.85f, 0.3f);
            Assert.Equal("Key", found?.Title);
            // Once marked found, the object is no longer returned at its place.
            found.WasFound = true;
            Assert.Null(reader.GetHiddenObjectOrNull(0.85f, 0.3f));

            // Alone on screen, page 3 keeps the object's own x range 0.6 to 0.8: 0.7 hits it and
            // 0.85 misses.
            var page = Open(page: 3, frame: 3, pages: ReaderPageMode.Page);
            Assert.Equal("Key", page.GetHiddenObjectOrNull(0.7f, 0.3f)?.Title);
            Assert.Null(page.GetHiddenObjectOrNull(0.85f, 0.3f));
        }

        /// <summary>Names the actions the display plays, as the renderer gets them.</summary>
        private sealed class Actions : IActionsFactory
        {
            /// <summary>
            /// A null source gives an unnamed action, which Played leaves out.
            /// </summary>
            public IReaderAction LoadSource(ReaderCanvas source, SourceTarget target) => new Named(source == null ? null : "load " + source.PageNumbersString + " " + target);
            public IReaderAction Swipe(bool isForward) => new Named(isForward ? "swipe forward" : "swipe back");
            public IReaderAction Zoom(bool animate, bool checkBouds, Rectangle targetArea) => new Named("zoom " + (targetArea.Equals(Rectangle.Default) ? "page" : "frame"));
            public IReaderAction CounsumeHiddenObject(DataModel.HiddenObject hiddenObject) => new Named("reveal " + hiddenObject.Title);

            /// <summary>
            /// Asks the new display state for the actions that lead to it from the old one (null
            /// for a first show) and keeps the names in order.
            /// </summary>
            public static string[] Played(DisplayState to, DisplayState from) =>
                to.GetActionsFormOldState(new Actions(), from).Cast<Named>().Where(a => a.Name != null).Select(a => a.Name).ToArray();

            private sealed class Named : IReaderAction
            {
                public readonly string Name;
                public Named(string name) { Name = name; }
                public System.Threading.Tasks.Task Execute() => System.Threading.Tasks.Task.FromResult(true);
                public void Force() { }
            }
        }

        [Fact]
        public void TheDisplayPlaysAFirstShowATurnAndAFindAsTheirOwnActions()
        {
            var reader = Open(page: 1);
            var first = reader.Display;
            // A first show loads the cover, zooms to its frame and loads the next spread ahead of
            // time.
            Assert.Equal(new[] { "load 1 Current", "zoom frame", "load 2 - 3 Next" }, Actions.Played(first, null));
            reader.GoNext();
            var turned = reader.Display;
            // A turn zooms out to the page, swipes, zooms to the new frame and loads the spread
            // after it.
            Assert.Equal(new[] { "zoom page", "swipe forward", "zoom frame", "load 4 - 5 Next" }, Actions.Played(turned, first));
            reader.GoNext();
            // A move within the same spread only zooms to the next frame.
            Assert.Equal(new[] { "zoom frame" }, Actions.Played(reader.Display, turned));
            var hidden = reader.Display.CurrentCanvas.HiddenObjects[0];
            // A state that differs only by the hidden object found plays just its reveal.
            Assert.Equal(new[] { "reveal Key" }, Actions.Played(new DisplayState(reader.Display, hidden), reader.Display));
        }
    }
}
