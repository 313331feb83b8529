/*
 * End-to-end tests of the profile area drive a hosted app with taps and typed text against one
 * backend server shared by the class, then check both the app's view models and the records the
 * server keeps. ProfileBackend is the class fixture: it starts the server once and creates a fresh
 * account for each test, so no two tests share a user. Each test instance owns a unique data
 * folder. Start builds a new HostedApp on that same folder, which acts as a restart of one
 * installation. Dispose closes the app, clears the photo variable and deletes the folder. Store
 * reads and writes both go through server.Read callbacks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Server;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using SkiaSharp;
using Xunit;

namespace EvdaLor.Tests
{
    /// <summary>A user of the profile's tests: signed up by e-mail (Email) or VK (Vk, "id:token").</summary>
    public sealed class Account
    {
        /// <summary>
        /// Matches the id of the store's user record. NewUser sets only one of Email or Vk, never
        /// both.
        /// </summary>
        public int Id;
        public string Email;
        /// <summary>
        /// Start splits this at the colon into the social id and the token passed to the VK login.
        /// </summary>
        public string Vk;
    }

    /// <summary>One backend for the profile's tests: each test signs in as a user of its own.</summary>
    public sealed class ProfileBackend : IDisposable
    {
        /// <summary>
        /// Every e-mail account gets this password, and tests type it again at sign-in, e-mail
        /// change and password change.
        /// </summary>
        public const string Password = "lamplight5";
        /// <summary>
        /// Counter for NewUser, bumped with Interlocked so concurrent calls still get distinct
        /// e-mail and VK suffixes.
        /// </summary>
        private int users;

        /// <summary>
        /// Started once per fixture and stopped in Dispose, so every test of the class talks to the
        /// same store.
        /// </summary>
        public BackendServer Server { get; } = BackendServer.Start();

        /// <summary>
        /// The user is made inside a server.Read callback, which both changes the store and returns
        /// the Account. With vkOnly, the user gets a Belmemex social id "90"+n and a matching token
        /// in SocialTokens, so the login "90n:vk-n" succeeds; otherwise the user gets an e-mail and
        /// the shared password. Example: the third call with vkOnly gives social id "903", token
        /// "vk-3" and Vk "903:vk-3".
        /// </summary>
        public Account NewUser(bool vkOnly = false)
        {
            // The e-mail and VK values use this counter, while the nickname uses user.Id; the two
            // numbers need not match.
            var n = Interlocked.Increment(ref users);
            return Server.Read(store =>
            {
                var user = store.NewUser(DateTime.UtcNow);
                // Tests expect "keeper"+Id in the profile header and in the support mail subject.
                user.Nickname = "keeper" + user.Id;
                var account = new Account { Id = user.Id };
                if (vkOnly)
                {
                    user.Social[SocialNetwork.Belmemex] = "90" + n;
                    // The token is keyed by the same network and social id set on the user just
                    // above; if the two differ, the VK login fails.
                    store.SocialTokens[(SocialNetwork.Belmemex, "90" + n)] = "vk-" + n;
                    account.Vk = $"90{n}:vk-{n}";
                }
                else
                {
                    user.Email = account.Email = $"keeper{n}@evdalor.test";
                    store.SetPassword(user, Password);
                }
                return account;
            });
        }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// Tests in one xUnit collection run one after another, not in parallel with each other.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class ProfileTests : IClassFixture<ProfileBackend>, IDisposable
    {
        /// <summary>
        /// The picker test sets this variable to a file path; Dispose resets it so it does not
        /// carry into the next test.
        /// </summary>
        private const string PickPhoto = "EVDALOR_PICK_PHOTO";
        private readonly ProfileBackend backend;
        private readonly BackendServer server;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder under the
        /// temp path. Every Start in that test reuses it.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));
        private HostedApp app;

        public ProfileTests(ProfileBackend backend)
        {
            this.backend = backend;
            server = backend.Server;
        }

        public void Dispose()
        {
            // Order: close the app before deleting the folder it runs on.
            app?.Dispose();
            Environment.SetEnvironmentVariable(PickPhoto, null);
            if (Directory.Exists(data))
                Directory.Delete(data, recursive: true);
        }

        /// <summary>Starts the app (again on the same data: the next process), signs in as the account and
        /// opens the profile, when given.</summary>
        private void Start(Account account = null, string vkLogin = null, string fbLogin = null)
        {
            // The earlier app is disposed first, so only one app at a time uses the data folder.
            app?.Dispose();
            // An explicit vkLogin overrides the account's own Vk. The VK photo test relies on this
            // to link a different VK id. FbLogin is set only when a test passes it.
            app = new HostedApp(new HostSettings { ApiUrl = server.ApiUrl, DataFolder = data, VkLogin = vkLogin ?? account?.Vk, FbLogin = fbLogin });
            app.WaitIdle();
            // Start() with no account only restarts the app. It keeps whatever sign-in and
            // settings the data folder holds, and the restart tests depend on that.
            if (account == null)
                return;
            var users = app.Resolve<IUserService>();
            // Null for e-mail accounts. Otherwise it yields [social id, token].
            var vk = account.Vk?.Split(':');
            // RunAsync runs the login on the app's side. .Result blocks the test thread until the
            // login finishes.
            var signedIn = app.RunAsync(() => vk == null ? users.LoginAsync(account.Email, ProfileBackend.Password) : users.LoginAsync(vk[0], vk[1], AuthType.BelmeMex)).Result;
            // The service's message becomes the failure text, so a refused sign-in explains
            // itself.
            Assert.True(signedIn.IsSuccess, signedIn.Message);
            app.WaitIdle();
            // Every test that passes an account begins on the Profile tab.
            Tap("Profile");
        }

        /// <summary>
        /// A failed tap is rethrown as an xUnit failure with a snapshot of the screen appended.
        /// Every tap is followed by WaitIdle, so the next step sees the settled screen.
        /// </summary>
        private void Tap(string text)
        {
            try
            {
                app.Tap(text);
            }
            catch (Host.Rendering.InputException ex)
            {
                throw new Xunit.Sdk.XunitException(ex.Message + " on\n" + app.Snapshot());
            }
            app.WaitIdle();
        }

        private void Back()
        {
            app.Back();
            app.WaitIdle();
        }

        /// <summary>
        /// Reads one value from a user record inside the server's Read callback.
        /// </summary>
        private T User<T>(int id, Func<UserRecord, T> read) => server.Read(store => read(store.Users[id]));

        /// <summary>
        /// Changes a user through Read. The 0 exists only because Read needs a result.
        /// </summary>
        private void Change(int id, Action<Store, UserRecord> change) => server.Read(store =>
        {
            change(store, store.Users[id]);
            return 0;
        });

        /// <summary>A review written earlier: the Critic badge, already seen.</summary>
        private static void Review(Store store, UserRecord user)
        {
            // Counts a review with its points. Every achievement held so far is then marked
            // viewed, so none counts as newly unlocked at the next start.
            store.Count(user, "review", Store.PointsReview);
            user.ViewedAchievements.UnionWith(user.Achievements);
        }

        /// <summary>
        /// Looks a resource string up in the given culture, not the app's current one, so a test
        /// can find Russian labels while English is active and the reverse.
        /// </summary>
        private static string Text(string key, string culture) => AppResources.ResourceManager.GetString(key, new CultureInfo(culture));

        #region The jobs, as a user does them

        [Fact]
        public void TheProfileShowsTheLevelBadgeSkinAndAchievementsTheBackendKeeps()
        {
            var me = backend.NewUser();
            // Score 300 and badge and skin 3 are set before the first start, so the first profile
            // load must show them.
            Change(me.Id, (store, user) =>
            {
                Review(store, user);
                store.AddNewsComment(user, 2, "Lamps at last!", -1, DateTime.UtcNow);
                user.Score = 300;
                user.BadgeId = 3;
                user.SkinId = 3;
            });

            Start(me);

            var profile = app.ViewModel<MyProfileRootViewModel>();
            // The expected level comes from the server's own LevelOf(300), not a fixed number.
            var level = server.Read(store => store.LevelOf(300).Level);
            Assert.Equal(level, app.Run(() => profile.UserData.Level));
            Assert.Equal((3, 3), app.Run(() => (profile.Badge.Id, profile.Skin.Id)));
            var achievements = server.Read(store => store.Catalog.Achievements.ToList());
            // Badge achievements must appear in catalog order under their English titles. Skins
            // use the Category reward type the same way.
            Assert.Equal(achievements.Where(a => a.Reward == AchievementRewardType.Badge).Select(a => a.TitleEn),
                app.Run(() => profile.Badges.Select(b => b.Achievement.Title).ToList()));
            Assert.Equal(achievements.Where(a => a.Reward == AchievementRewardType.Category).Select(a => a.TitleEn),
                app.Run(() => profile.Skins.Select(b => b.Achievement.Title).ToList()));
            Assert.Contains($"keeper{me.Id} — {me.Email} — Score 300 — Level {level}", app.Snapshot());

            // The own profile, opened from the user's comment.
            Tap("ico_nav_main");
            // Opens news item 2, the one the comment was written on.
            Tap(server.Read(store => store.News[2].Title));
            // The " > " path taps the Profile action inside that comment's cell. It opens
            // MyProfileSubViewModel, not the tab's root view model.
            Tap("Lamps at last! > Profile");
            var own = app.ViewModel<MyProfileSubViewModel>();
            Assert.Equal((me.Id, 3), app.Run(() => (own.UserData.Id, own.Badge.Id)));
        }

        [Fact]
        public void APhotoPickedFromTheGalleryIsSentResizedAsTheAvatar()
        {
            var photo = Path.Combine(data, "photo.png");
            // The data folder may not exist before the first Start, so it is created here for the
            // photo file.
            Directory.CreateDirectory(data);
            // A 120×80 PNG. The assertion below shows it stored at 200×200, so the upload is
            // resized regardless of the source's aspect ratio.
            using (var bitmap = new SKBitmap(120, 80))
            using (var png = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                File.WriteAllBytes(photo, png.ToArray());
            // Set before Start and before the gallery tap.
            Environment.SetEnvironmentVariable(PickPhoto, photo);
            var me = backend.NewUser();
            Start(me);

            Tap("EditAvatar");
            Tap("Choose from gallery");
            Assert.NotNull(app.ViewModel<PickAvatarViewModel>());
            Tap("Choose");

            // Decodes the avatar bytes the backend stored for this user.
            using (var avatar = SKBitmap.Decode(User(me.Id, u => u.Avatar)))
                Assert.Equal((200, 200), (avatar.Width, avatar.Height));
            Assert.NotNull(app.ViewModel<MyProfileRootViewModel>());
            Assert.Contains(AppResources.ProfileAvatarSuccessMessage, app.Snapshot());
        }

        [Fact]
        public void TheBadgeAndSkinChosenAreTheProfilesOnTheBackendAndAllSkinsShowsTheProfilesSkins()
        {
            var me = backend.NewUser();
            Change(me.Id, (store, user) =>
            {
                Review(store, user);
                user.Score = 300;
            });
            Start(me);

            Tap("EditBage");
            // The badges of the user's level can be chosen; the rest show locked, with nothing to tap.
            Assert.Equal(2, app.Snapshot().Split('\n').Count(l => l.Contains("ico_decor_locked")));
            Tap("ItemViewModel: 3 > Select");
            Assert.Equal(3, User(me.Id, u => u.BadgeId));
            Tap("EditBage");
            Assert.Contains("ItemViewModel: selected, 3", app.Snapshot());
            // Choosing "none" stores -1, both on the backend and in the root view model's Badge.
            Tap("ico_decor_none > Select");
            Assert.Equal(-1, User(me.Id, u => u.BadgeId));
            Assert.Equal(-1, app.Run(() => app.ViewModel<MyProfileRootViewModel>().Badge.Id));

            Tap("EditSkin");
            Tap("ItemViewModel: 3 > Select");
            Assert.Equal(3, User(me.Id, u => u.SkinId));

            var skins = app.Run(() => app.ViewModel<MyProfileRootViewModel>().Skins);
            Tap("ShowSkins");
            // Assert.Same: the All skins page receives the profile's own collection instance, not
            // a copy.
            Assert.Same(skins, app.Run(() => app.ViewModel<AllSkinsViewModel>().Skins));
        }

        [Fact]
        public void EachAchievementOpensTheDialogOfItsState()
        {
            var me = backend.NewUser();
            // A review only, so Critic is unlocked, Keen Eye is in progress and Patron has no
            // progress.
            Change(me.Id, (store, user) => Review(store, user));
            Start(me);

            Tap("Critic");
            Assert.IsType<AchievementUnlockedViewModel>(app.CurrentViewModel);
            // Back closes each dialog before the next achievement is tapped.
            Back();
            Tap("Keen Eye");
            Assert.IsType<AchievementInProgressViewModel>(app.CurrentViewModel);
            Assert.Contains("0 / 3", app.Snapshot());
            Back();
            Tap("Patron");
            Assert.IsType<AchievementNoProgressViewModel>(app.CurrentViewModel);
        }

        [Fact]
        public void AnAchievementUnlockedSinceTheLastStartIsShownAtTheNextStartAndMarkedViewed()
        {
            var me = backend.NewUser();
            // The first start signs in and leaves this data folder signed in. The purchase is
            // counted only after that, so its achievement is new by the time of the restart below.
            Start(me);
            Change(me.Id, (store, user) => store.Count(user, "purchase", Store.PointsPurchase));

            Start();

            var dialog = Assert.IsType<AchievementNewViewModel>(app.CurrentViewModel);
            Assert.Equal("Patron", dialog.Achievement.Title);
            Tap(AppResources.Wow);
            // After Wow, the viewed set on the backend holds id 2, and the app goes on to the
            // start screen.
            Assert.Contains(2, User(me.Id, u => u.ViewedAchievements));
            Assert.IsType<StartViewModel>(app.CurrentViewModel);
        }

        [Fact]
        public void TheSettingsSaveThePersonalDataAndTheNotificationChoices()
        {
            var me = backend.NewUser();
            Change(me.Id, (store, user) =>
            {
                // Two singles in the library make two series appear among the notification
                // switches.
                store.AddToLibrary(user, 101, DateTime.UtcNow);
                store.AddToLibrary(user, 201, DateTime.UtcNow);
            });
            Start(me);
            Tap("Settings");

            app.Type("First name", "Ilka");
            app.Type("Last name", "Marrow");
            // Typed as ISO text, and stored as the DateTime 1990-05-17.
            app.Type("Date of birth", "1990-05-17");
            // The newsletter, then the series in their order: Saltmarsh Detectives, The Lantern Keepers.
            Tap("off#1");
            // The same label turns on two different switches. After the first tap, the newsletter
            // no longer reads "off", so "off#1" now names the next switch.
            Tap("off#1");
            Tap("Save");

            Assert.Equal(("Ilka", "Marrow", new DateTime(1990, 5, 17)), User(me.Id, u => (u.FirstName, u.LastName, u.BirthDate.Value)));
            Assert.True(User(me.Id, u => u.Newsletter));
            // Only series 20 is on, which matches the first series switch after the newsletter.
            Assert.Equal(new[] { 20 }, User(me.Id, u => u.SeriesNotifications.Where(n => n.Value).Select(n => n.Key).ToArray()));
            Assert.NotNull(app.ViewModel<MyProfileRootViewModel>());
        }

        [Fact]
        public void TheNotificationChoicesKeptOnTheBackendShowOnANewDevice()
        {
            var me = backend.NewUser();
            Change(me.Id, (store, user) =>
            {
                // The same two series as the settings test, with both notifications already on in
                // the store before the app ever starts.
                store.AddToLibrary(user, 101, DateTime.UtcNow);
                store.AddToLibrary(user, 201, DateTime.UtcNow);
                user.SeriesNotifications[10] = true;
                user.SeriesNotifications[20] = true;
            });
            Start(me);
            Tap("Settings");

            var settings = app.ViewModel<ProfileSettingsViewModel>();
            Assert.Equal(new[] { "Saltmarsh Detectives", "The Lantern Keepers" },
                app.Run(() => settings.Notifications.Where(n => n.IsChecked).Select(n => n.Title).OrderBy(t => t).ToArray()));
        }

        [Fact]
        public void TheLanguageSwitchRestartsTheAppInRussianAndBackInEnglish()
        {
            Start(backend.NewUser());
            Tap("Settings");

            // The Russian option is found by its English label, since the app is still in English.
            Tap(Text("ProfileSettingLanguageRu", "en"));
            // Switching language restarts the app inside the same HostedApp, so Starts goes from 1
            // to 2.
            Assert.Equal(2, app.Starts);
            Tap(Text("Profile", "ru"));
            Tap("Settings");
            var russian = app.Snapshot();
            Assert.Contains(Text("Settings", "ru"), russian);
            Assert.Contains(Text("ProfilePersonalData", "ru"), russian);

            // The next start (a new process) is wholly in Russian too.
            Start();
            Tap(Text("Profile", "ru"));
            Tap("Settings");
            Assert.Contains(Text("Settings", "ru"), app.Snapshot());

            Tap(Text("ProfileSettingLanguageEn", "ru"));
            // Starts is 2 again because this HostedApp was created by the Start above and has been
            // restarted once.
            Assert.Equal(2, app.Starts);
            Tap(Text("Profile", "en"));
            Tap("Settings");
            Assert.Contains(Text("Settings", "en"), app.Snapshot());
            // The stored settings agree with the screen.
            Assert.Equal(Language.English, app.Resolve<IUserService>().GetMySettings().Language);
        }

        [Fact]
        public void QuickTapsUnderTheVersionMailTheLogToSupport()
        {
            var me = backend.NewUser();
            Start(me);
            Tap("Settings");

            // SendLogWidget, the invisible button under the version.
            for (var i = 0; i < EvdaLor.Const.Config.TapToShowHiddenCount; i++)
                app.Tap("button");
            app.WaitIdle();
            Tap(AppResources.Yes);
            // The snapshot records the mail passed to the mail app: the support address, and a
            // subject carrying the nickname.
            Assert.Contains($"(mail handed to the mail app: to {EvdaLor.Const.Config.SuppurtEmailPath} — {AppResources.SupportMailTitle}(user: keeper{me.Id}))", app.Snapshot());
        }

        [Fact]
        public void WifiOnlyDownloadsAndTheGameBannerAreStoredAtOnce()
        {
            Start(backend.NewUser());
            Tap("Settings");

            // Both switches start on. After the first tap, "on#1" names the next switch still on.
            // No Save is tapped, so each change must be stored as it is made.
            Tap("on#1");
            Tap("on#1");

            var settings = app.Resolve<IUserService>().GetMySettings();
            Assert.False(settings.ContentDownloadWifiOnly);
            Assert.True(settings.HideGameWidget);
            // With the banner hidden, the layout factory returns no game widget.
            Assert.Null(app.RunAsync(() => app.Resolve<ILayoutFactory>().GetGameWidget()).Result);
        }

        [Fact]
        public void TheEmailAndThePasswordAreChangedFromTheSettings()
        {
            var me = backend.NewUser();
            Start(me);
            Tap("Settings");

            // The current e-mail is a tappable row that opens the change page.
            Tap(me.Email);
            Assert.NotNull(app.ViewModel<ChangeEmailViewModel>());
            var email = "lamp." + me.Email;
            app.Type("New email", email);
            app.Type("Password", ProfileBackend.Password);
            Tap("Confirm");
            Assert.Equal(email, User(me.Id, u => u.Email));
            Assert.Contains(AppResources.ProfileChnageEmailSuccess, app.Snapshot());
            Tap("OK");
            // The brackets mark the new address as a tappable row in settings.
            Assert.Contains("[" + email + "]", app.Snapshot());

            Tap("Change password");
            app.Type("Current password", ProfileBackend.Password);
            app.Type("New password", "tidewater8");
            app.Type("Repeat the new password", "tidewater8");
            Tap("Confirm");
            // Checked against the stored password hash, not against the screen.
            Assert.True(server.Read(store => store.CheckPassword(store.Users[me.Id], "tidewater8")));
            Assert.Contains(AppResources.ProfileChangePasswordSuccess, app.Snapshot());
        }

        [Fact]
        public void AnEmailAndFacebookAreAttachedToAVkAccountWhichIsThenDetached()
        {
            var me = backend.NewUser(vkOnly: true);
            // The account has VK only. An FB login is made available for the Facebook link later.
            Start(me, fbLogin: "3104:fb-3104");
            Tap("Settings");

            // The only sign-in can't be detached.
            Tap("Unlink VK account");
            Assert.Contains(AppResources.ServerErrorDetachPrimaryAccount, app.Snapshot());
            Tap("OK");
            // After the refusal, the VK link is still in place on the backend.
            Assert.True(User(me.Id, u => u.Social.ContainsKey(SocialNetwork.Belmemex)));

            Tap("Add email sign-in");
            app.Type("Email", "bogdan@evdalor.test");
            // A password that is too short is rejected before anything is sent.
            app.Type("Password", "short");
            Tap("Confirm");
            Assert.Equal(AppResources.PasswordValidationShortMessage, app.ViewModel<AttachEmailViewModel>().Error);
            // The password now passes, but this address is already held by another user in the
            // store, so the backend refuses it.
            app.Type("Password", "harbour99");
            Tap("Confirm");
            Assert.Equal(AppResources.AttachEmailErrorInUse, app.ViewModel<AttachEmailViewModel>().Error);
            // An address built from the user id, so it is unique.
            var email = $"vk{me.Id}@evdalor.test";
            app.Type("Email", email);
            Tap("Confirm");
            Assert.Equal(email, User(me.Id, u => u.Email));
            Assert.Contains("[" + email + "]", app.Snapshot());

            // The FB login "3104:fb-3104" gives the social id 3104.
            Tap("Link Facebook account");
            Assert.Equal("3104", User(me.Id, u => u.Social[SocialNetwork.Facebook]));
            // With e-mail and Facebook linked, VK is no longer the only sign-in, so it can be
            // detached.
            Tap("Unlink VK account");
            Assert.False(User(me.Id, u => u.Social.ContainsKey(SocialNetwork.Belmemex)));
            var screen = app.Snapshot();
            Assert.Contains("[Link VK account]", screen);
            Assert.Contains("[Unlink Facebook account]", screen);
        }

        [Fact]
        public void SupportMessagesAreWrittenReadAndANewReplyIsShownAtTheNextStart()
        {
            var me = backend.NewUser();
            Start(me);

            Tap("AdminMessage");
            Tap("New request");
            app.Type("Write", "The bell pages do not load");
            Tap("Save");
            // The user's support records in id order. The first is the user's own (Income false),
            // and the second is a reply the backend adds at once.
            var thread = server.Read(store => store.Support.Values.Where(m => m.UserId == me.Id).OrderBy(m => m.Id).Select(m => (m.Income, m.Text)).ToList());
            Assert.Equal((false, "The bell pages do not load"), thread[0]);
            Assert.True(thread[1].Income);
            Back();
            Tap("AdminMessage");
            // Only the first 20 characters of the reply are expected in the list preview.
            // Substring throws if the reply is shorter than that.
            Assert.Contains(AppResources.SupportMessageSupportSenderName + " — " + thread[1].Text.Substring(0, 20), app.Snapshot());

            // Support writes again while the app is closed.
            Change(me.Id, (store, user) =>
            {
                // Ids for support records come from the store's shared NextId.
                var id = store.NextId();
                store.Support.Add(id, new SupportRecord { Id = id, UserId = user.Id, Text = "Fixed now.", SentAt = DateTime.UtcNow, Income = true });
            });
            Start();
            // At the restart, the unread reply shows as a dialog before anything else.
            Assert.Equal("Fixed now.", Assert.IsType<SupprotMessageDialogViewModel>(app.CurrentViewModel).Message.Text);
            Tap(AppResources.SupportMessageDialorReply);
            Assert.Equal("Fixed now.", app.Run(() => app.ViewModel<SupportMessageViewModel>().Messages.Last().Text));
            // Opening the thread marks every message of this user as viewed.
            Assert.True(server.Read(store => store.Support.Values.Where(m => m.UserId == me.Id).All(m => m.Viewed)));
        }

        #endregion

        #region The rules they rest on

        [Fact]
        public void TheVkPhotoIsOfferedOnceVkIsLinkedAndACancelledPickerChangesNothing()
        {
            var me = backend.NewUser();
            // The VK login "95"+Id differs from anything NewUser creates, so linking adds a new
            // social id to an e-mail account.
            Start(me, vkLogin: $"95{me.Id}:vk-photo");

            Tap("EditAvatar");
            Tap("Link VK account");
            // Linking from the avatar menu also sets SocialAvatar, which offers the VK photo.
            Assert.Equal(($"95{me.Id}", true), User(me.Id, u => (u.Social[SocialNetwork.Belmemex], u.SocialAvatar)));
            var version = User(me.Id, u => u.AvatarVersion);
            Tap("EditAvatar");
            Tap("Use my VK photo");
            // Using the VK photo raises AvatarVersion by exactly one.
            Assert.Equal(version + 1, User(me.Id, u => u.AvatarVersion));

            Tap("EditAvatar");
            // PickPhoto is unset in this test, so the gallery picker returns nothing, and the
            // version and loading flag stay as they were.
            Tap("Choose from gallery");
            Assert.Equal(version + 1, User(me.Id, u => u.AvatarVersion));
            Assert.False(app.Run(() => app.ViewModel<MyProfileRootViewModel>().IsAvatarLoading));
        }

        [Fact]
        public void WrongInputOnTheEmailAndPasswordPagesIsShownAndChangesNothing()
        {
            var me = backend.NewUser();
            Start(me);
            Tap("Settings");

            Tap("Change password");
            app.Type("Current password", ProfileBackend.Password);
            app.Type("New password", "tidewater8");
            // The repeat differs, so local validation stops the change.
            app.Type("Repeat the new password", "tidewater9");
            Tap("Confirm");
            Assert.Contains(AppResources.PasswordValidationNotEqualMessage, app.Snapshot());
            // Matching repeats with a wrong current password pass local checks. The backend error
            // then appears as the enum name.
            app.Type("Current password", "not-mine-1");
            app.Type("Repeat the new password", "tidewater8");
            Tap("Confirm");
            Assert.Equal(ChangePasswordError.INVALID_OLD_PASSWORD.ToString(), app.ViewModel<ChangePasswordViewModel>().Error);
            // The stored password is still the original one.
            Assert.True(server.Read(store => store.CheckPassword(store.Users[me.Id], ProfileBackend.Password)));
            Back();

            Tap(me.Email);
            // No @ sign, so the e-mail check fails locally.
            app.Type("New email", "lamp.evdalor.test");
            Tap("Confirm");
            Assert.Equal(AppResources.EmailValidationMessage, app.ViewModel<ChangeEmailViewModel>().Error);
            app.Type("New email", "lamp@evdalor.test");
            app.Type("Password", "not-mine-1");
            Tap("Confirm");
            Assert.Equal(ChangeEmailError.INVALID_PASSWORD.ToString(), app.ViewModel<ChangeEmailViewModel>().Error);
            Assert.Equal(me.Email, User(me.Id, u => u.Email));

            // The e-mail sign-in is never detached.
            var detach = app.RunAsync(() => app.Resolve<IUserService>().DetachLoginAsync(AuthType.Email)).Result;
            Assert.Equal(AppResources.ServerErrorDetachEmailAccount, detach.Message);
        }

        [Fact]
        public void TheSeriesBellAndTheSettingsKeyANotificationByTheLocalizedSeriesId()
        {
            var me = backend.NewUser();
            // Single 101 is in the library, so its series has a notification switch.
            Change(me.Id, (store, user) => store.AddToLibrary(user, 101, DateTime.UtcNow));
            Start(me);

            Tap("Shop");
            Tap("The Lantern Keepers");
            // The series cell's switch (004's FullSeriesCell).
            Tap("off");
            // The series switch stores series id 10, the same key the settings list reads back
            // below.
            Assert.Equal(new[] { 10 }, User(me.Id, u => u.SeriesNotifications.Where(n => n.Value).Select(n => n.Key).ToArray()));

            Back();
            Tap("Profile");
            Tap("Settings");
            Assert.True(app.Run(() => app.ViewModel<ProfileSettingsViewModel>().Notifications.Single(n => n.Title == "The Lantern Keepers").IsChecked));
        }

        [Fact]
        public void InputIsCheckedForAnEmailAndAPasswordOfSixTo32Characters()
        {
            Assert.True("mirela@evdalor.test".IsEmail());
            Assert.False("mirela.evdalor.test".IsEmail(out var message));
            Assert.Equal(AppResources.EmailValidationMessage, message);

            // A single blank counts as empty, not as a one-character password.
            Assert.False(InputValidator.CheckTwoPasswords(" ", " ", out message));
            Assert.Equal(AppResources.PasswordValidationEmptyMessage, message);
            // The length rule: 5 characters is too short, 33 is too long, and 6 passes.
            Assert.False(InputValidator.CheckTwoPasswords("abcde", "abcde", out message));
            Assert.Equal(AppResources.PasswordValidationShortMessage, message);
            Assert.False(InputValidator.CheckTwoPasswords(new string('a', 33), new string('a', 33), out message));
            Assert.Equal(AppResources.PasswordValidationLongMessage, message);
            Assert.False(InputValidator.CheckTwoPasswords("abcdef", "abcdeg", out message));
            Assert.Equal(AppResources.PasswordValidationNotEqualMessage, message);
            Assert.True(InputValidator.CheckTwoPasswords("abcdef", "abcdef", out _));
        }

        #endregion
    }
}
