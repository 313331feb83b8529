/*
 * End-to-end account tests that drive a hosted copy of the app against an in-process backend
 * shared by the whole class. Each test starts a HostedApp through Start, which points it at the
 * fixture's server and a data folder. The test then taps visible texts or icon names, types into
 * fields found by their placeholder, and checks the current view model, the screen snapshot and
 * the backend's store through Server.Read. Every action is followed by WaitIdle, so each assertion
 * sees the app after its asynchronous work has settled. Users, emails and folders come from a
 * counter in the fixture, so tests that share the server never meet each other's data.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Navigation;
using EvdaLor.Server;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Auth;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using Xunit;

namespace EvdaLor.Tests
{
    /// <summary>One backend stand-in for the account tests: each test makes its own users.</summary>
    public sealed class AccountBackend : IDisposable
    {
        private int next;

        /// <summary>
        /// Started once when xUnit builds the fixture, and shared by every test of the class until
        /// Dispose.
        /// </summary>
        public BackendServer Server { get; } = BackendServer.Start();

        /// <summary>
        /// A fresh random directory per fixture, so data folders from earlier runs are never
        /// reused.
        /// </summary>
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));

        public string NewFolder() => Path.Combine(Root, Interlocked.Increment(ref next).ToString());

        public string NewEmail() => $"user{Interlocked.Increment(ref next)}@evdalor.test";

        /// <summary>A user with an email login (and a nickname unless null).</summary>
        public int NewUser(string email, string password, string nickname) => Server.Read(store =>
        {
            // Server.Read runs the lambda against the backend's store and returns its result; here
            // it also creates the user, stamped with the current UTC time.
            var user = store.NewUser(DateTime.UtcNow);
            user.Email = email;
            user.Nickname = nickname;
            // The password is set through the store rather than assigned, and after Email and
            // Nickname, so the user is complete before the id is handed back.
            store.SetPassword(user, password);
            return user.Id;
        });

        /// <summary>
        /// Stops the backend first, then removes every data folder the tests made; the Exists check
        /// covers a run in which nothing was ever written under Root, since Directory.Delete throws
        /// on a missing directory.
        /// </summary>
        public void Dispose()
        {
            Server.Dispose();
            if (Directory.Exists(Root))
                Directory.Delete(Root, recursive: true);
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection run one after another, never in parallel with each other.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class AccountTests : IClassFixture<AccountBackend>
    {
        private readonly AccountBackend backend;
        private BackendServer Server => backend.Server;

        public AccountTests(AccountBackend backend)
        {
            this.backend = backend;
        }

        /// <summary>
        /// A null folder gets a new empty one, so the app starts with no stored login; passing the
        /// same folder to two Starts lets the second see what the first stored. The api argument
        /// replaces the backend URL, which the offline tests use to point at a closed port.
        /// WaitIdle before returning means the start-up page is settled when the test looks at it.
        /// </summary>
        private HostedApp Start(string folder = null, string device = "phone-1", string vk = null, string fb = null, string api = null)
        {
            var host = new HostedApp(new HostSettings { ApiUrl = api ?? Server.ApiUrl, DataFolder = folder ?? backend.NewFolder(), DeviceId = device, VkLogin = vk, FbLogin = fb });
            host.WaitIdle();
            return host;
        }

        /// <summary>
        /// Taps each text in order and waits after every tap, so a later text can be one that only
        /// the earlier tap brings on screen; a failed tap is rethrown with the screen snapshot in
        /// the message.
        /// </summary>
        private static void Tap(HostedApp host, params string[] texts)
        {
            foreach (var text in texts)
            {
                try
                {
                    host.Tap(text);
                }
                catch (Exception e)
                {
                    throw new Exception("tap " + text + " on:\n" + host.Snapshot(), e);
                }
                host.WaitIdle();
            }
        }

        private static void Type(HostedApp host, string placeholder, string text) => host.Type(placeholder, text);

        /// <summary>
        /// Asks the app's IUserService itself rather than the backend, so it reflects what the app
        /// believes about its session.
        /// </summary>
        private static bool LoggedIn(HostedApp host) => host.Run(() => host.Resolve<IUserService>().IsLoggedIn);

        /// <summary>
        /// Signs in without the UI by calling LoginAsync and blocking on its result, then waits so
        /// the navigation that a login triggers has finished.
        /// </summary>
        private static void SignIn(HostedApp host, string email, string password)
        {
            Assert.True(host.RunAsync(() => host.Resolve<IUserService>().LoginAsync(email, password)).Result.IsSuccess);
            host.WaitIdle();
        }

        /// <summary>The view model of the active section's page (under any dialog).</summary>
        private static object Page(HostedApp host) => host.Run(() => host.Resolve<IMainPageNavigator>().ActiveSection.CurrentPage.View.ViewModel);

        /// <summary>
        /// Null when no alert dialog is showing, thanks to the null-conditional access.
        /// </summary>
        private static string Alert(HostedApp host) => host.ViewModel<AlertViewModel>()?.Message;

        private (string Email, int Id) User(string password = "secret1", string nickname = "nick")
        {
            var email = backend.NewEmail();
            return (email, backend.NewUser(email, password, nickname == null ? null : nickname + email.Split('@')[0]));
        }

        // Jobs

        [Fact]
        public void AFirstStartIsAGuestAndALaterOneSignsInByTheStoredToken()
        {
            var folder = backend.NewFolder();
            var user = User();
            using (var host = Start(folder, "phone-start"))
            {
                Assert.IsType<StartViewModel>(host.CurrentViewModel);
                Assert.False(LoggedIn(host));
                // The very first start already opens a session for the device with no user
                // attached.
                Assert.True(Server.Read(s => s.Sessions.Values.Any(x => x.DeviceId == "phone-start" && x.UserId == null)));
                SignIn(host, user.Email, "secret1");
            }
            // The sign-in left exactly one token for this user; the second start must reuse it.
            var token = Server.Read(s => s.Tokens.Values.Single(t => t.UserId == user.Id).Token);

            // Same folder and device, so this start finds the stored token.
            using (var host = Start(folder, "phone-start"))
            {
                Assert.True(LoggedIn(host));
                Assert.Equal(token, Server.Read(s => s.Tokens.Values.Single(t => t.UserId == user.Id).Token));
                // One session per start now carries the token, which shows the second start signed
                // in with it instead of asking for a new one.
                Assert.Equal(2, Server.Read(s => s.Sessions.Values.Count(x => x.Token == token)));
            }
        }

        [Fact]
        public void TheSectionsGateLibraryAndProfileAndGoBackAndToTheirRoot()
        {
            using (var host = Start())
            {
                Tap(host, "Library");
                // Library needs a login, so tapping it as a guest shows the login page instead.
                Assert.IsType<LoginViewModel>(host.CurrentViewModel);
                host.Back();
                host.WaitIdle();
                Assert.IsType<StartViewModel>(host.CurrentViewModel);
                Tap(host, "Profile");
                Assert.IsType<LoginViewModel>(host.CurrentViewModel);
                host.Back();
                host.WaitIdle();

                // Taps the section first, then a series on its page.
                Tap(host, "Shop", "The Lantern Keepers");
                Assert.IsType<ShopSeriesViewModel>(host.CurrentViewModel);
                host.Back();
                host.WaitIdle();
                Assert.IsType<ShopViewModel>(host.CurrentViewModel);
                // Tapping the active section's own tab again returns from the series to the
                // section's root page.
                Tap(host, "The Lantern Keepers", "Shop");
                Assert.IsType<ShopViewModel>(host.CurrentViewModel);
                Tap(host, "Heroes");
                Assert.IsType<HeroViewModel>(host.CurrentViewModel);
                // The main navigation icon leads back to the start page from any section.
                Tap(host, "ico_nav_main");
                Assert.IsType<StartViewModel>(host.CurrentViewModel);
            }
        }

        [Fact]
        public void SignInByEmailOpensTheLibraryThatAskedForIt()
        {
            var user = User("lamplit9");
            var title = Server.Read(s =>
            {
                var single = s.Singles.Values.First();
                // The library entry is written straight into the store, so the page opened after
                // sign-in has a known title to show.
                s.Users[user.Id].Library[single.Id] = new LibraryRecord { SingleId = single.Id, PurchasedAt = DateTime.UtcNow, TouchedAt = DateTime.UtcNow };
                return single.Title;
            });
            using (var host = Start())
            {
                Tap(host, "Library");
                Type(host, "Email", user.Email);
                Type(host, "Password", "lamplit9");
                Tap(host, "Sign in");

                // After signing in from the login page that Library opened, the app lands on
                // Library itself, not on the start page.
                Assert.IsType<LibraryViewModel>(host.CurrentViewModel);
                Assert.True(LoggedIn(host));
                Assert.Contains(title, host.Snapshot());
            }
        }

        [Fact]
        public void RegisterByEmailCreatesTheAccountWithItsBirthDateAndSignsIn()
        {
            var email = backend.NewEmail();
            using (var host = Start())
            {
                Tap(host, "Library", "Sign up");
                Type(host, "Email", email);
                Type(host, "Password", "quill2024");
                Tap(host, "Sign up");

                Assert.True(LoggedIn(host));
                // The app registers with a default birth date ten years before today's local date,
                // and the backend must have stored exactly that date.
                Assert.Equal((DateTime?)DateTime.Now.AddYears(-10).Date, Server.Read(s => s.FindByEmail(email).BirthDate));
                Assert.True(Server.Read(s => s.CheckPassword(s.FindByEmail(email), "quill2024")));
            }
        }

        [Fact]
        public void PasswordRecoverySendsTheCodeChecksItSetsThePasswordAndSignsIn()
        {
            var user = User("oldpass1");
            using (var host = Start())
            {
                Tap(host, "Library", "Forgot your password?");
                Type(host, "Email", user.Email);
                Tap(host, "Send code");
                Assert.Equal(RecoveryState.WaitCode, host.ViewModel<RecoveryViewModel>().State);
                // No mail is sent in the tests, so the code is read from the recovery record in
                // the store.
                Type(host, "Code", Server.Read(s => s.Recoveries.Values.Single(r => r.UserId == user.Id).Code));
                Tap(host, "Continue");
                Assert.Equal(RecoveryState.SetPassword, host.ViewModel<RecoveryViewModel>().State);
                Type(host, "Password", "newpass2");
                Tap(host, "Confirm");
                Assert.Equal(AppResources.PasswordChangeSuccess, Alert(host));
                Tap(host, "OK");

                Assert.True(LoggedIn(host));
                Assert.True(Server.Read(s => s.CheckPassword(s.Users[user.Id], "newpass2")));
                // The app is now signed in as the same user whose password was reset.
                Assert.Equal(user.Id, host.Run(() => host.Resolve<IUserService>().GetMyData().Id));
            }
        }

        [Fact]
        public void SignInWithVkOnTheLoginPageAndSignUpWithFacebook()
        {
            // The VkLogin and FbLogin settings supply the social sign-in results that the hosted
            // app uses when the matching icon or button is tapped.
            using (var host = Start(vk: "7001:vk-token-7001", fb: "3777:fb-token-3777"))
            {
                Tap(host, "Library", "ico_social_vk");
                Assert.IsType<LibraryViewModel>(Page(host));
                // The VK login resolves to an account the backend already holds under this email.
                Assert.Equal("mirela@evdalor.test", host.Run(() => host.Resolve<IUserService>().GetMyData().Email));

                host.Run(() => host.Resolve<IUserService>().Logout());
                host.WaitIdle();
                // After logging out, the test goes back to the start page and reaches sign-up
                // through Library again.
                Tap(host, "ico_nav_main", "Library", "Sign up", "Sign up with Facebook");

                Assert.IsType<LibraryViewModel>(Page(host));
                // Signing up with Facebook created a backend user linked to Facebook, and the app
                // is signed in as that user.
                var id = Server.Read(s => s.FindBySocial(API.SocialNetwork.Facebook, "3777").Id);
                Assert.Equal(id, host.Run(() => host.Resolve<IUserService>().GetMyData().Id));
            }
        }

        [Fact]
        public void TheNicknameDialogAsksForANicknameTheBackendNeeds()
        {
            var user = User(nickname: null);
            using (var host = Start())
            {
                SignIn(host, user.Email, "secret1");
                // A user with no nickname is sent straight to the nickname dialog after signing
                // in.
                Assert.IsType<NickNameViewModel>(host.CurrentViewModel);

                Type(host, "Enter a nickname", "inkwhisker");
                Tap(host, "OK");
                // This nickname is already taken in the backend, so the dialog stays open and
                // shows the in-use error.
                Assert.Contains(AppResources.ProfileErrorNicknameInUse, host.ViewModel<NickNameViewModel>().Error);
                // One character is enough, as the app's rule says.
                Type(host, "Enter a nickname", " w ");
                Tap(host, "OK");

                Assert.IsNotType<NickNameViewModel>(host.CurrentViewModel);
                // Surrounding spaces are trimmed before the nickname is stored.
                Assert.Equal("w", Server.Read(s => s.Users[user.Id].Nickname));
            }
        }

        [Fact]
        public void SignOutFromTheSettingsEndsTheSession()
        {
            var user = User();
            using (var host = Start())
            {
                SignIn(host, user.Email, "secret1");
                Tap(host, "Profile", "Settings");
                Assert.IsType<ProfileSettingsViewModel>(host.CurrentViewModel);
                Tap(host, "Sign out");

                Assert.False(LoggedIn(host));
                // Besides the service's flag, the cached user data no longer counts as
                // authenticated.
                Assert.False(host.Run(() => host.Resolve<IUserService>().GetMyData().IsAutentificated));
                Tap(host, "Profile");
                // Profile is gated again after signing out.
                Assert.IsType<LoginViewModel>(host.CurrentViewModel);
            }
        }

        // The rules and branches the jobs rest on

        [Fact]
        public void EmailAndPasswordRules()
        {
            Assert.True("mirela@evdalor.test".IsEmail());
            Assert.True("A.B+c@Sub.Example.org".IsEmail());
            // Each value lacks some part: the local part, the @, a dotted domain, or it contains a
            // space. Null is among them and gives false rather than throwing.
            Assert.All(new[] { null, "", "mirela", "mirela@", "@evdalor.test", "mi rela@evdalor.test", "mirela@evdalor" }, e => Assert.False(e.IsEmail(out _)));
            string message;
            // Whitespace-only counts as an empty password, not as a short one.
            Assert.False("  ".CheckPassword(out message));
            Assert.Equal(AppResources.PasswordValidationEmptyMessage, message);
            Assert.False("abcde".CheckPassword(out message));
            Assert.Equal(AppResources.PasswordValidationShortMessage, message);
            // The accepted length range is 6 to 32 characters: 5 is too short and 33 too long,
            // while both bounds pass on the next line.
            Assert.False(new string('x', 33).CheckPassword(out message));
            Assert.Equal(AppResources.PasswordValidationLongMessage, message);
            Assert.True("abcdef".CheckPassword(out _) && new string('x', 32).CheckPassword(out _));
        }

        [Fact]
        public void SignInAndSignUpRefusals()
        {
            var user = User();
            using (var host = Start(fb: "3003:not-bogdans-token"))
            {
                Tap(host, "Library");
                // The format check fails before any request is sent, which gives the email
                // validation alert.
                Type(host, "Email", "mirela.evdalor.test");
                Tap(host, "Sign in");
                Assert.Equal(AppResources.EmailValidationMessage, Alert(host));
                Tap(host, "OK");

                Type(host, "Email", user.Email);
                Type(host, "Password", "wrong-one");
                Tap(host, "Sign in");
                Assert.Equal(AppResources.AuthErrorIncorretLogin, Alert(host));
                Tap(host, "OK");
                var login = host.ViewModel<LoginViewModel>();
                // A refused login marks both fields invalid.
                Assert.False(login.EmailValid || login.PasswordValid);

                Tap(host, "ico_social_vk");
                // No VK login is configured for this host, so the tap leaves the same login page
                // in place.
                Assert.Same(login, host.CurrentViewModel);
                Tap(host, "ico_social_fb");
                // The configured Facebook login is refused by the backend and gets the same alert
                // as a wrong password.
                Assert.Equal(AppResources.AuthErrorIncorretLogin, Alert(host));
                Tap(host, "OK");

                Tap(host, "Sign up");
                Type(host, "Email", user.Email);
                Type(host, "Password", "abc");
                Tap(host, "Sign up");
                // The password length is checked first, so the known email is not reported until
                // the password is valid.
                Assert.Equal(AppResources.PasswordValidationShortMessage, Alert(host));
                Tap(host, "OK");
                Type(host, "Password", "abcdef1");
                Tap(host, "Sign up");
                Assert.Equal(AppResources.AuthErorEmailInUse, Alert(host));
                Tap(host, "OK");
                Assert.False(LoggedIn(host));
            }
        }

        [Fact]
        public void RecoveryRefusals()
        {
            var user = User("keepthis1");
            using (var host = Start())
            {
                Tap(host, "Library", "Forgot your password?");
                var recovery = host.ViewModel<RecoveryViewModel>();
                Tap(host, "Send code");
                // An empty email is reported inline on the recovery page, not as an alert.
                Assert.Equal(AppResources.EmailValidationMessage, recovery.ErrorMessage);
                Type(host, "Email", "nobody@evdalor.test");
                Tap(host, "Send code");
                // A well-formed email with no account behind it gets an alert instead.
                Assert.Equal(AppResources.UserNotFound, Alert(host));
                Tap(host, "OK");

                Type(host, "Email", user.Email);
                Tap(host, "Send code", "Continue");
                // Tapping Continue with no code gives the inline no-code error.
                Assert.Equal(AppResources.PasswordRecoveryNoCodeError, recovery.ErrorMessage);
                Type(host, "Code", "000000");
                Tap(host, "Continue");
                // A wrong code keeps the page waiting for a code and sets some error.
                Assert.Equal(RecoveryState.WaitCode, recovery.State);
                Assert.False(string.IsNullOrEmpty(recovery.ErrorMessage));

                Type(host, "Code", Server.Read(s => s.Recoveries.Values.Single(r => r.UserId == user.Id).Code));
                Tap(host, "Continue");
                Type(host, "Password", "short");
                Tap(host, "Confirm");
                Assert.Equal(AppResources.PasswordValidationShortMessage, recovery.ErrorMessage);
                // The refused new password leaves the old one working.
                Assert.True(Server.Read(s => s.CheckPassword(s.Users[user.Id], "keepthis1")));
            }
        }

        [Fact]
        public void ForcedLogOutsMidSessionShowTheirDialogs()
        {
            var user = User();
            using (var host = Start(device: "phone-forced"))
            {
                // Signs in again each time, moves to Profile unless already there, revokes the
                // session on the server, then forces a fresh user-data request so the app finds
                // out; every case ends signed out, which lets the three cases run one after
                // another in one host.
                void Cause(Action<Store, UserRecord> revoke)
                {
                    SignIn(host, user.Email, "secret1");
                    if (!(Page(host) is MyProfileRootViewModel))
                        Tap(host, "Profile");
                    Server.Read(s => { revoke(s, s.Users[user.Id]); return 0; });
                    host.RunAsync(() => host.Resolve<IUserService>().GetUserDataAsync(true)).Wait();
                    host.WaitIdle();
                    Assert.False(LoggedIn(host));
                }

                // A token revoked because the password changed brings up its own dialog.
                Cause((s, u) => s.RevokeTokens(u, Revocation.PasswordChanged));
                Assert.IsType<PasswordChangedErrorViewModel>(host.CurrentViewModel);
                Tap(host, "OK");

                Cause((s, u) => s.DetachDevice(u, "phone-forced"));
                Assert.IsType<DeviceDetachedViewModel>(host.CurrentViewModel);
                Tap(host, "OK");
                // After the detached-device dialog, the app shows the Stat section.
                Assert.Equal(SectionType.Stat, host.Run(() => host.Resolve<IMainPageNavigator>().ActiveSection.Type));

                // Signed in on too many devices: this session's token no longer works (no dialog).
                Cause((s, u) => s.RevokeTokens(u, Revocation.Replaced));
                Assert.IsNotAssignableFrom<IDialogViewModel>(host.CurrentViewModel);
            }
        }

        [Fact]
        public void TheDeviceLimitDialogShowsAtTheNextStart()
        {
            var folder = backend.NewFolder();
            var user = User();
            using (var host = Start(folder, "phone-old"))
                SignIn(host, user.Email, "secret1");
            // Issues Store.MaxDevices new tokens for other devices while the app is closed, so on
            // its next start the app's stored token is over the limit.
            Server.Read(s => Enumerable.Range(1, Store.MaxDevices).Select(i => s.IssueToken(s.Users[user.Id], "tablet-" + i, DateTime.UtcNow)).ToList());

            using (var host = Start(folder, "phone-old"))
            {
                // The limit is reported at start-up with its dialog, and the app is left signed
                // out.
                Assert.IsType<DeviceLimitViewModel>(host.CurrentViewModel);
                Assert.False(LoggedIn(host));
                Assert.False(host.Run(() => host.Resolve<IUserService>().GetMyData().IsAutentificated));
            }
        }

        [Fact]
        public void AnOfflineStartShowsTheCacheWithTheNetworkErrorAndRetries()
        {
            var folder = backend.NewFolder();
            var user = User();
            // The first run, while online, caches the news that the offline run must still show.
            var news = Server.Read(s => s.News.Values.First().Title);
            using (var host = Start(folder))
                SignIn(host, user.Email, "secret1");

            int port;
            // Starting and disposing a server yields a port on which nothing listens any more, so
            // the next start finds no network.
            using (var closed = BackendServer.Start())
                port = closed.Port;
            using (var host = Start(folder, api: $"http://127.0.0.1:{port}/api/"))
            {
                var screen = host.Snapshot();
                Assert.Contains(news, screen);
                Assert.Contains(AppResources.LoadingNoNetwork, screen);
                // The failed requests are handled and reported on screen, not left as unhandled
                // errors.
                Assert.DoesNotContain(host.Errors, e => e.StartsWith("Unhandled"));
                // Offline, the app keeps the cached user as authenticated.
                Assert.True(host.Run(() => host.Resolve<IUserService>().GetMyData().IsAutentificated));

                // The retry reaches a backend that doesn't know the stored token: signed out, no dialog.
                using (BackendServer.Start(port))
                {
                    // A new server on the same port has an empty store and does not know the old
                    // token.
                    Tap(host, AppResources.LoadingNoNetwork);
                    Assert.DoesNotContain(AppResources.LoadingNoNetwork, host.Snapshot());
                    Assert.False(LoggedIn(host));
                    Assert.IsNotAssignableFrom<IDialogViewModel>(host.CurrentViewModel);
                }
            }
        }

        [Fact]
        public void AfterAnOfflineStartTheRetryBringsTheFeaturedStripAndTheShopItsShelves()
        {
            int port;
            using (var closed = BackendServer.Start())
                port = closed.Port;
            using (var host = Start(api: $"http://127.0.0.1:{port}/api/"))
            using (BackendServer.Start(port))
            {
                // Started offline with an empty folder, so nothing featured has loaded yet.
                Assert.Null(host.Run(() => host.ViewModel<StartViewModel>().Featured));

                Tap(host, AppResources.LoadingNoNetwork);
                // The retry tap, made once the server on that port is up, loads the featured
                // strip.
                Assert.NotNull(host.Run(() => host.ViewModel<StartViewModel>().Featured));
                Tap(host, "Shop");
                // The shop, first opened after the retry, also gets its recommendation shelves.
                Assert.NotEmpty(host.Run(() => host.ViewModel<ShopViewModel>().WigetsRecomendation));
            }
        }
    }
}
