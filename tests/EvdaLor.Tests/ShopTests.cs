/*
 * End-to-end tests of the shop. They drive a hosted app by tapping visible text and check both its
 * view models and the backend's stored state. ShopBackend, the class fixture, starts one server
 * for every test in ShopTests and gives each test that signs in a freshly created reader. That
 * keeps transactions, library contents and subscriptions apart between tests. Each test instance
 * gets its own temp data folder and must call Start before any tap, sign-in or view-model query;
 * Dispose closes the app and deletes that folder. Expected values are read from the server's store
 * at test time rather than written into the asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Server;
using EvdaLor.Services.Purchses;
using EvdaLor.ViewModels.Auth;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using Xunit;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Tests
{
    /// <summary>One backend for the shop's tests: each test that signs in gets a reader of its own.</summary>
    public sealed class ShopBackend : IDisposable
    {
        public const string Password = "inkwell99";
        /// <summary>
        /// Counter behind the reader emails, changed only through Interlocked so concurrent calls
        /// never get the same number.
        /// </summary>
        private int readers;

        /// <summary>
        /// Started once per fixture, so every test in ShopTests shares this server and its store;
        /// Dispose below stops it.
        /// </summary>
        public BackendServer Server { get; } = BackendServer.Start();

        /// <summary>A new reader with a nickname (no nickname dialog) and nothing bought.</summary>
        public (int Id, string Email) NewReader()
        {
            var email = $"reader{Interlocked.Increment(ref readers)}@evdalor.test";
            // Read is used for a write here: the lambda creates and fills in the user inside the
            // store, and Read hands back the id the lambda returns.
            var id = Server.Read(store =>
            {
                var user = store.NewUser(DateTime.UtcNow);
                user.Email = email;
                // The nickname is built from the store-assigned id, so it is unique, e.g. id 7
                // gives reader7.
                user.Nickname = "reader" + user.Id;
                // Every reader gets the same shared Password, which is what SignIn and
                // SignInThroughTheGate send.
                store.SetPassword(user, Password);
                return user.Id;
            });
            return (id, email);
        }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// Being in the AppCollection.Name xUnit collection makes this class run one test at a time
    /// alongside the other classes in that collection, never in parallel with them.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class ShopTests : IClassFixture<ShopBackend>, IDisposable
    {
        private readonly ShopBackend backend;
        private readonly BackendServer server;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a new Guid-named folder and app
        /// data never carries over.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Start; Dispose uses a null-conditional call, so a test that never started the app
        /// still disposes cleanly.
        /// </summary>
        private HostedApp app;

        public ShopTests(ShopBackend backend)
        {
            this.backend = backend;
            server = backend.Server;
        }

        public void Dispose()
        {
            app?.Dispose();
            // The folder is deleted only if it exists, because the app may never have written to
            // it.
            if (Directory.Exists(data))
                Directory.Delete(data, recursive: true);
        }

        private HostedApp Start(string platform = "Android")
        {
            // Points the app at the fixture's server; Platform picks the flow under test, Android
            // by default or iOS.
            app = new HostedApp(new HostSettings { ApiUrl = server.ApiUrl, DataFolder = data, Platform = platform });
            // Waits for the app to settle, so the first tap sees a finished screen.
            app.WaitIdle();
            return app;
        }

        private void Tap(string text)
        {
            // A failed tap is rethrown as an xUnit failure with a snapshot of the current screen
            // appended, so the report shows what could be tapped.
            try
            {
                app.Tap(text);
            }
            catch (Host.Rendering.InputException ex)
            {
                throw new Xunit.Sdk.XunitException(ex.Message + " on\n" + app.Snapshot());
            }
            // Every tap waits for idle, so the asserts that follow see the result of any
            // navigation or purchase it started.
            app.WaitIdle();
        }

        /// <summary>
        /// Fills in the visible login form, so a login page must already be on screen; SignIn below
        /// skips the UI instead.
        /// </summary>
        private void SignInThroughTheGate(string email)
        {
            app.Type("Email", email);
            app.Type("Password", ShopBackend.Password);
            Tap("Sign in");
        }

        private void SignIn(string email)
        {
            // Calls IUserService.LoginAsync through RunAsync, blocks on Result and fails the test
            // unless the login succeeded.
            Assert.True(app.RunAsync(() => app.Resolve<Services.IUserService>().LoginAsync(email, ShopBackend.Password)).Result.IsSuccess);
            app.WaitIdle();
        }

        private string Title(int singleId) => server.Read(store => store.Singles[singleId].Title);

        /// <summary>
        /// Maps a price category to its store TierId, the value SetNextPurchasePaid is given.
        /// </summary>
        private string Tier(int priceCategory) => server.Read(store => store.Prices[priceCategory].TierId);

        /// <summary>
        /// Statuses of all of the user's server transactions; an empty array means the server never
        /// opened one.
        /// </summary>
        private PaymantTransactionStatus[] Transactions(int userId) =>
            server.Read(store => store.Transactions.Values.Where(t => t.UserId == userId).Select(t => t.Status).ToArray());

        /// <summary>
        /// Asks the store itself whether the user owns the single, independent of what the app
        /// shows.
        /// </summary>
        private bool Owns(int userId, int singleId) => server.Read(store => store.Owns(store.Users[userId], singleId));

        #region The jobs, as a user does them

        [Fact]
        public void TheShopShowsTheLiveFeaturedBannersTheSeriesAndTheLayoutsShelves()
        {
            Start();
            Tap("Shop");

            var shop = app.ViewModel<ShopViewModel>();
            // A promotion counts as live when its End string parses to a time after now; the
            // Featured list must hold exactly that many.
            var live = server.Read(store => store.Catalog.Promotions.Count(p => DateTime.Parse(p.End) > DateTime.Now));
            Assert.Equal(live, app.Run(() => shop.Featured.Data.Count));
            var ownSeries = server.Read(store => store.Series.Values.Where(s => s.OwnBrand).Select(s => s.Title).OrderBy(t => t).ToList());
            // Both sides are sorted by name, so only the set of own-brand series matters, not the
            // order on screen.
            Assert.Equal(ownSeries, app.Run(() => shop.Series.OfType<SeriesWidget>().Select(w => w.Data.Name).OrderBy(t => t).ToList()));

            // The layout's shelves, less the friends' one (nobody signed in); the other series' singles on the vision shelf.
            var screen = app.Snapshot();
            var shelves = server.Read(store => store.Catalog.Shelves.ToList());
            // A shelf shows on screen as its English title in brackets; only the Popular, Free and
            // Custom shelves are required.
            Assert.All(shelves.Where(s => s.Type == ComicsShelfType.Popular || s.Type == ComicsShelfType.Free || s.Type == ComicsShelfType.Custom), s => Assert.Contains("[" + s.TitleEn + "]", screen));
            Assert.DoesNotContain(shelves.Single(s => s.Type == ComicsShelfType.Recommended).TitleEn, screen);
            Assert.Contains(Title(301), screen);
            // The free single's buy button reads Free instead of a price.
            Assert.Contains("[Buy Free]", screen);
        }

        [Fact]
        public void AllSeriesAndAShelfsSinglesOpenFromTheShop()
        {
            Start();
            Tap("Shop");
            Tap("NavigateToBubbleSeries");
            var all = app.ViewModel<AllSeriesViewModel>();
            Assert.Equal(server.Read(store => store.Series.Values.Count(s => s.OwnBrand)), app.Run(() => all.Series.Count));

            // Back does not wait by itself, unlike the Tap helper, so the wait is explicit.
            app.Back();
            app.WaitIdle();
            var staffPicks = server.Read(store => store.Catalog.Shelves.Single(s => s.Type == ComicsShelfType.Custom));
            Tap(staffPicks.TitleEn);
            var gallery = app.ViewModel<SinglesGaleryViewModel>();
            // The shelf's single ids become titles and are sorted, and the gallery is compared as
            // an unordered set of names.
            Assert.Equal(staffPicks.Singles.Select(Title).OrderBy(t => t),
                app.Run(() => gallery.Collection.OfType<SingleWidget>().Select(w => w.Data.Name).OrderBy(t => t).ToList()));
        }

        [Fact]
        public void ASeriesPageShowsItsSinglesBundleAndVolumeAndASinglePageItsRelatedSingles()
        {
            Start();
            Tap("Shop");
            Tap("The Lantern Keepers");

            var page = app.ViewModel<ShopSeriesViewModel>();
            var series = server.Read(store => store.Series[10]);
            // Book singles are left out; the one book is reached through the Volumes entry further
            // down.
            var issues = series.Singles.Where(s => !s.IsBook).Select(s => s.Title).OrderBy(t => t);
            Assert.Equal(issues, app.Run(() => page.Groups.SelectMany(g => g.Widgets).OfType<SingleWidget>().Select(w => w.Data.Name).OrderBy(t => t).ToList()));
            Assert.Equal(server.Read(store => store.Bundles[1].TitleEn), app.Run(() => page.Groups.SelectMany(g => g.Bundles).Single().Model.Title));
            var screen = app.Snapshot();
            // Only the first 40 characters are checked, so the description must be at least that
            // long.
            Assert.Contains(series.Description.Substring(0, 40), screen);
            // Matching just the prefix accepts the bundle's purchase button whatever its price.
            Assert.Contains("[Purchase $", screen);

            Tap("Volumes > The Lantern Keepers");
            var single = app.ViewModel<SingleViewModel>();
            Assert.Equal(Title(104), app.Run(() => single.Single.Data.Name));
            // Related titles are compared unsorted, so the book's contents must keep the server's
            // order.
            Assert.Equal(series.Singles.Single(s => s.IsBook).Related.Select(Title),
                app.Run(() => single.Single.FoliantContents.Select(s => s.Name).ToList()));
        }

        [Fact]
        public void ASeriesPageShowsItsLastRowOfFewerThanThreeSingles()
        {
            Start();
            Tap("Search");
            // The search for orbit leads to the series whose singles 301 and 302 must both show
            // even though they fill less than a row.
            app.Type("Search", "orbit");
            Tap("Search");
            Tap("ShowSeries");

            Assert.IsType<ShopSeriesViewModel>(app.CurrentViewModel);
            var screen = app.Snapshot();
            Assert.Contains(Title(301), screen);
            Assert.Contains(Title(302), screen);
        }

        [Fact]
        public void AShelfBannerOnTheStartOpensTheShelfsSingles()
        {
            Start();
            var staffPicks = server.Read(store => store.Catalog.Shelves.Single(s => s.Type == ComicsShelfType.Custom));
            // The banner is tapped on the start screen itself, with no visit to the shop first.
            Tap("Promotion: Shelf");

            var gallery = app.ViewModel<SinglesGaleryViewModel>();
            Assert.Equal(staffPicks.Singles.Select(Title).OrderBy(t => t),
                app.Run(() => gallery.Collection.OfType<SingleWidget>().Select(w => w.Data.Name).OrderBy(t => t).ToList()));
        }

        [Fact]
        public void ASinglesPreviewShowsItsPreviewPagesAndClosesBackToTheShop()
        {
            Start();
            Tap("Shop");
            Tap("Most loved > ShowPreview");

            var preview = app.ViewModel<SinglePreviewViewModel>();
            Assert.NotNull(preview);
            var pages = app.Run(() => preview.Images.ToList());
            // Exactly two preview pages, and each URL must answer 200 on a plain GET.
            Assert.Equal(2, pages.Count);
            Assert.All(pages, url => Assert.Equal(System.Net.HttpStatusCode.OK, HttpStatusOf(url)));

            app.Back();
            app.WaitIdle();
            Assert.NotNull(app.ViewModel<ShopViewModel>());
        }

        private static System.Net.HttpStatusCode HttpStatusOf(string url)
        {
            using (var client = new System.Net.Http.HttpClient())
                return client.GetAsync(url).Result.StatusCode;
        }

        [Fact]
        public void BuyingASingleAsksToSignInAndIsCancelledUnlessTheStoreIsPaid()
        {
            var reader = backend.NewReader();
            Start();
            Tap("Shop");
            // Buying while signed out leads to the login page instead of the store.
            Tap("Saltmarsh Detectives #1 > Buy");
            Assert.NotNull(app.ViewModel<LoginViewModel>());

            // Signed in, the purchase goes on; the store takes no money, so the server's transaction is cancelled.
            SignInThroughTheGate(reader.Email);
            // Exactly one transaction, cancelled, and no ownership: the purchase reached the
            // server but was never paid.
            Assert.Equal(new[] { PaymantTransactionStatus.Canceled }, Transactions(reader.Id));
            Assert.False(Owns(reader.Id, 201));
            Assert.NotNull(app.ViewModel<ShopViewModel>());

            // Set before the tap, so the purchase it triggers goes through as paid at the given
            // tier.
            HostedApp.SetNextPurchasePaid(Tier(2));
            Tap("Saltmarsh Detectives #1 > Buy");
            Assert.True(Owns(reader.Id, 201));
            Assert.Contains(PaymantTransactionStatus.Successful, Transactions(reader.Id));
            // Finds the line holding the single's title and checks that the line right after it,
            // trimmed, begins with the Read button.
            Assert.StartsWith("[Read]", app.Snapshot().Split('\n').SkipWhile(l => !l.Contains("[Saltmarsh Detectives #1]")).ElementAt(1).Trim());
        }

        [Fact]
        public void BuyingABundlePutsItsSinglesInTheLibraryAndShowsItBought()
        {
            var reader = backend.NewReader();
            Start();
            SignIn(reader.Email);
            Tap("Shop");
            Tap("The Lantern Keepers");

            var bundle = server.Read(store => store.Bundles[1]);
            HostedApp.SetNextPurchasePaid(Tier(bundle.PriceCategory));
            Tap("Purchase $");

            // Both sides of a bundle purchase are checked: the bundle is recorded on the user and
            // each of its singles is owned.
            Assert.True(server.Read(store => store.Users[reader.Id].Bundles.Contains(bundle.Id)));
            Assert.All(bundle.Singles, id => Assert.True(Owns(reader.Id, id)));
            var page = app.ViewModel<ShopSeriesViewModel>();
            Assert.True(app.Run(() => page.Groups.SelectMany(g => g.Bundles).Single().IsPurchased));
            Assert.DoesNotContain("[Purchase $", app.Snapshot());
        }

        [Fact]
        public void OnIosTheGateRestoresByReceiptOrSignsInAndTheShopOffersTheSeriesSubscription()
        {
            var reader = backend.NewReader();
            Start("iOS");
            // On iOS the app opens on its own login gate, not on the start screen.
            Assert.NotNull(app.ViewModel<iOSLoginViewModel>());

            // The receipt stand-in has no receipt: nothing to restore.
            Tap("Restore purchases");
            Assert.Contains(AppResources.iOSLoginRestoreFailed, app.Snapshot());
            // The failure message must be dismissed with OK before the Sign in button can be
            // reached.
            Tap("OK");
            Tap("Sign in");
            SignInThroughTheGate(reader.Email);
            Assert.NotNull(app.ViewModel<StartViewModel>());

            Tap("Shop");
            var shop = app.ViewModel<iOSShopViewModel>();
            var widgets = app.Run(() => shop.AllSeriesWidgets.OfType<SeriesWidget>().ToDictionary(w => w.Data.Name));
            Assert.Equal(server.Read(store => store.Series.Values.Where(s => s.OwnBrand).Select(s => s.Title).OrderBy(t => t)), widgets.Keys.OrderBy(t => t));
            // Only one of the two series offers a subscription.
            Assert.True(app.Run(() => widgets["Saltmarsh Detectives"].CanSubscribe));
            Assert.False(app.Run(() => widgets["The Lantern Keepers"].CanSubscribe));

            Tap("Saltmarsh Detectives");
            HostedApp.SetNextPurchasePaid(Tier(5));
            Tap("Subscribe $");
            // The subscription bought is read from the user's store entry under key 20.
            var paid = server.Read(store => store.Users[reader.Id].Subscriptions[20]);
            // More than 27 days ahead, which any monthly period ending in a month of 28 days or
            // more satisfies.
            Assert.True(paid.To > DateTime.UtcNow.AddDays(27));
            Assert.Contains(string.Format(AppResources.SubscriptionActiveToFormat, AppResources.SubscriptionMonthly), app.Snapshot());
        }

        [Fact]
        public void OnIosASubscriptionEndingWithinFifteenDaysIsNoticedAndLeadsToItsSeries()
        {
            var later = backend.NewReader();
            var soon = backend.NewReader();
            // later ends in 20 days and soon in 5, so only soon falls inside the fifteen-day
            // window named in the test.
            server.Read(store => store.Users[later.Id].Subscriptions[20] = (DateTime.UtcNow.AddDays(-10), DateTime.UtcNow.AddDays(20)));
            server.Read(store => store.Users[soon.Id].Subscriptions[20] = (DateTime.UtcNow.AddDays(-25), DateTime.UtcNow.AddDays(5)));
            Start("iOS");
            Tap("Skip");
            // The main view model is taken from the modal navigator after Skip, so its
            // notifications can be read across both sign-ins.
            var main = (MainViewModel)app.Resolve<Navigation.IModalNavigator>().CurrentViewModel;

            SignIn(later.Email);
            // No notice at all is null here, not an empty list.
            Assert.Null(app.Run(() => main.ExpiredNotifications));

            // Logs out in the same app run, so the second sign-in reuses the same main view model.
            app.Run(() => app.Resolve<Services.IUserService>().Logout());
            app.WaitIdle();
            SignIn(soon.Email);
            var notice = app.Run(() => main.ExpiredNotifications.Single().Message);
            Assert.Contains("Saltmarsh Detectives", notice);
            // The notice's own text is the tap target and leads to the series page.
            Tap(notice);
            Assert.Equal("Saltmarsh Detectives", app.Run(() => app.ViewModel<ShopSeriesViewModel>().Series.Data.Name));
        }

        #endregion

        #region The rules they rest on

        [Fact]
        public void AFreeSingleIsCommittedWithoutTheStoreAndAnOwnedOrUnsellableOneIsNotBought()
        {
            var reader = backend.NewReader();
            Start();
            SignIn(reader.Email);
            Tap("Shop");
            var purchases = app.Resolve<PurchaseFacadeService>();
            var free = app.Resolve<Services.IContentService>().GetSingles(new[] { 101 }).Single();

            var bought = app.RunAsync(() => purchases.PurchaseSingleAsync(free, 10)).Result;
            Assert.True(bought.IsSuccess);
            Assert.True(Owns(reader.Id, 101));
            // A free single needs no SetNextPurchasePaid and still leaves a Successful
            // transaction.
            Assert.Equal(new[] { PaymantTransactionStatus.Successful }, Transactions(reader.Id));

            // Owned: the server opens no transaction for it, and the app says why.
            var again = app.RunAsync(() => purchases.PurchaseSingleAsync(free, 10)).Result;
            Assert.False(again.IsSuccess);
            Assert.False(string.IsNullOrEmpty(again.Message));
            // A product the store doesn't sell: refused before the server.
            var unsellable = new Single { Id = 102, InAppId = 999 };
            Assert.Equal(AppResources.PurchaseDisabled, app.RunAsync(() => purchases.PurchaseSingleAsync(unsellable, 10)).Result.Message);
            // Still one transaction: neither refused purchase reached the server.
            Assert.Single(Transactions(reader.Id));
        }

        [Fact]
        public void AnOwnedSingleOffersNoBuyButtonAndABoughtBundleCantBeBoughtAgain()
        {
            var reader = backend.NewReader();
            // Ownership of 202 and bundle 1 are written straight into the store; the lambda
            // returns 0 only because Read needs a result.
            server.Read(store => { store.AddToLibrary(store.Users[reader.Id], 202, DateTime.UtcNow); store.Users[reader.Id].Bundles.Add(1); return 0; });
            Start();
            SignIn(reader.Email);
            Tap("Shop");
            Tap("Saltmarsh Detectives");

            var page = app.ViewModel<ShopSeriesViewModel>();
            // Maps each single's id to whether its buy command can run, so owned and unowned
            // singles are compared directly.
            var buyable = app.Run(() => page.Groups.SelectMany(g => g.Widgets).OfType<SingleWidget>().ToDictionary(w => w.Data.Id, w => w.BuyCommand.CanExecute(null)));
            Assert.False(buyable[202]);
            Assert.True(buyable[203]);

            var bundle = app.RunAsync(() => app.Resolve<Services.IBundleService>().GetBundles(10)).Result.Single();
            var again = app.RunAsync(() => app.Resolve<PurchaseFacadeService>().PurchaseBundleAsync(bundle)).Result;
            Assert.False(again.IsSuccess);
            // No transaction was opened for the rebuy.
            Assert.Empty(Transactions(reader.Id));
        }

        [Fact]
        public void OnAndroidASeriesOffersNoSubscription()
        {
            var reader = backend.NewReader();
            Start();
            SignIn(reader.Email);
            Tap("Shop");
            Tap("Saltmarsh Detectives");
            // On Android the series page has no subscriptions at all, and no subscribe button is
            // drawn.
            Assert.Null(app.Run(() => app.ViewModel<ShopSeriesViewModel>().Subscriptions));
            Assert.DoesNotContain("[Subscribe", app.Snapshot());
        }

        [Fact]
        public void OnIosAModalPageClosesBackToThePageUnderIt()
        {
            Start("iOS");
            Tap("Skip");
            Tap("Shop");
            Tap("The Lantern Keepers");
            Tap("The Lantern Keepers #2 > ShowPreview");
            Assert.NotNull(app.ViewModel<SinglePreviewViewModel>());

            Tap("ico_close");
            Assert.NotNull(app.ViewModel<ShopSeriesViewModel>());
            // Closing must also leave no InvalidOperationException among the app's recorded
            // errors.
            Assert.DoesNotContain(app.Errors, e => e.Contains(nameof(InvalidOperationException)));
        }

        #endregion
    }
}
