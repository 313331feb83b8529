/*
 * Social features (friend requests, player profiles, the leaderboard, search and the game widget)
 * are driven end to end through the hosted app against one in-process backend server.
 * SocialBackend is the shared xUnit class fixture: it seeds readers and friend requests straight
 * into the server's store, starts apps on throwaway data folders, and replays scripted taps and
 * typing. Each test makes its own readers with unique nicknames, so tests sharing the one server
 * don't see each other's changes. Checks read the app's view models on the app's side and the
 * server's store directly, so both ends of each action are verified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Server;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Profile;
using Xunit;
using RequestStatus = EvdaLor.API.FriendshipRequestStatus;
using NotificationType = EvdaLor.API.FriendshipNotificationType;

namespace EvdaLor.Tests
{
    /// <summary>One backend for the social tests; each test signs in as readers of its own, made in the
    /// store, so what one test changes is no other's business.</summary>
    public sealed class SocialBackend : IDisposable
    {
        /// <summary>
        /// Every seeded reader gets this password, and Start types it on the login screen, so any
        /// reader from NewReader can sign in.
        /// </summary>
        public const string Password = "inkpot99";
        /// <summary>
        /// Every data folder handed out by Start, kept so Dispose can delete them once the fixture
        /// is done.
        /// </summary>
        private readonly List<string> folders = new List<string>();

        /// <summary>
        /// Started once per fixture, so every test in SocialTests shares this server and its store.
        /// </summary>
        public BackendServer Server { get; } = BackendServer.Start();

        public UserRecord NewReader(string nickname, int score = 0) => Server.Read(store =>
        {
            var user = store.NewUser(DateTime.UtcNow);
            user.Email = nickname + "@evdalor.test";
            user.Nickname = nickname;
            user.Score = score;
            store.SetPassword(user, Password);
            return user;
        });

        /// <summary>A request from one reader to another, with the notification the server sends.</summary>
        public int Request(int from, int to, RequestStatus status = RequestStatus.OPEN) => Server.Read(store =>
        {
            // The id comes from the store's own counter and keys the request in FriendRequests.
            var request = new FriendRequestRecord { Id = store.NextId(), From = from, To = to, Status = status, CreatedAt = DateTime.UtcNow };
            store.FriendRequests.Add(request.Id, request);
            // An open request notifies the receiver with AddedBy, naming the sender; any other
            // status (e.g. Accepted) notifies the sender with Confirmation, naming the request.
            // FriendStatusesFollowTheRequestsBothWays relies on this to tell new friends from old
            // ones.
            if (status == RequestStatus.OPEN)
                store.Notify(to, NotificationType.AddedBy, from);
            else
                store.Notify(from, NotificationType.Confirmation, request.Id);
            return request.Id;
        });

        /// <summary>
        /// Reads the status straight from the server's store, so tests can see what the app's last
        /// action changed there.
        /// </summary>
        public RequestStatus StatusOf(int requestId) => Server.Read(store => store.FriendRequests[requestId].Status);

        /// <summary>The app as the host starts it, on a fresh data folder; signed in through the login
        /// screen when a reader is given.</summary>
        public HostedApp Start(UserRecord reader = null)
        {
            // A new GUID folder (format "N", 32 hex digits) per app, so no cached data or session
            // carries over from another test.
            var folder = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));
            folders.Add(folder);
            var app = new HostedApp(new HostSettings { ApiUrl = Server.ApiUrl, DataFolder = folder });
            try
            {
                // Startup must settle before any input, or the login taps could land on a screen
                // that is still loading.
                app.WaitIdle();
                if (reader != null)
                    Do(app, "tap Profile", "type Email " + reader.Email, "type Password " + Password, "tap Sign in");
                return app;
            }
            catch
            {
                // A failed start would otherwise leave a running app nobody disposes; the bare
                // throw keeps the original exception and stack.
                app.Dispose();
                throw;
            }
        }

        /// <summary>Input as the host reads it (tap TEXT, type PLACEHOLDER TEXT, back), then idle.</summary>
        public static void Do(HostedApp app, params string[] lines)
        {
            // "tap X" passes X, so "tap reedwren > AcceptRequest" passes "reedwren >
            // AcceptRequest". Any line other than "back" or a tap is taken as "type …" and loses
            // its first five characters, so "type Email a@b" becomes "Email a@b". A line under
            // five characters that matches neither throws.
            foreach (var line in lines)
            {
                if (line == "back")
                    app.Back();
                else if (line.StartsWith("tap "))
                    app.Tap(line.Substring(4));
                else
                    app.TypeLine(line.Substring(5));
                // Waiting after every line means each step sees the screen its predecessor left.
                app.WaitIdle();
            }
        }

        /// <summary>
        /// The server is stopped before the folders are deleted; folders an app never created are
        /// skipped.
        /// </summary>
        public void Dispose()
        {
            Server.Dispose();
            foreach (var folder in folders.Where(Directory.Exists))
                Directory.Delete(folder, recursive: true);
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so apps from different classes
    /// don't overlap.
    /// </summary>
    [Collection(AppCollection.Name)]
    public class SocialTests : IClassFixture<SocialBackend>
    {
        private readonly SocialBackend backend;

        public SocialTests(SocialBackend backend)
        {
            this.backend = backend;
        }

        /// <summary>
        /// Shorthand so the tests read as plain scripts.
        /// </summary>
        private static void Do(HostedApp app, params string[] lines) => SocialBackend.Do(app, lines);

        #region One test per job

        [Fact]
        public void FriendsPageAcceptsARequestAndMarksItsNotificationViewedOnLeaving()
        {
            var me = backend.NewReader("quillfox");
            var other = backend.NewReader("reedwren");
            var request = backend.Request(other.Id, me.Id);
            using (var app = backend.Start(me))
            {
                Do(app, "tap Friends");
                Assert.NotNull(app.ViewModel<FriendsViewModel>());
                // The page lists the sender with accept, reject and profile buttons, because the
                // request is still open.
                Assert.Contains("Friends on EvdaLor\n• reedwren\n  [AcceptRequest] [RejectRequest] [ShowProfile]", app.Snapshot());

                Do(app, "tap reedwren > AcceptRequest");
                // The accept reached the server, and the row switches to a friend's buttons
                // without a reload.
                Assert.Equal(RequestStatus.Accepted, backend.StatusOf(request));
                Assert.Contains("• reedwren\n  [RemoveFriend] [ShowProfile]", app.Snapshot());

                Do(app, "back");
                // Single holds because Request made exactly one notification for this reader, the
                // AddedBy one; leaving the page is what marks it viewed.
                Assert.True(backend.Server.Read(store => store.FriendNotifications.Values.Single(n => n.UserId == me.Id).Viewed));
            }
        }

        [Fact]
        public void AnotherPlayersProfileShowsTheirAchievementsAndBefriendsThem()
        {
            var me = backend.NewReader("mossowl");
            using (var app = backend.Start(me))
            {
                // Opens a seeded player from the leaderboard; the store check below uses 3 as that
                // player's id.
                Do(app, "tap Heroes", "tap Bogdan Leskov");
                var profile = app.ViewModel<UserProfileViewModel>();
                var screen = app.Snapshot();
                Assert.Contains("• Bogdan Leskov — panelhopper\n    [SendRequest]", screen);
                Assert.Contains("Good Company", screen);
                Assert.Contains("Critic", screen);

                Do(app, "tap SendRequest");
                // After the request the profile's Friend becomes Invited, a matching open request
                // exists on the server, and the send button disappears.
                Assert.Equal(FriendStatus.Invited, app.Run(() => ((Friend)profile.UserData).Status));
                Assert.NotNull(backend.Server.Read(store => store.RequestBetween(me.Id, 3, RequestStatus.OPEN)));
                Assert.DoesNotContain("[SendRequest]", app.Snapshot());
            }
        }

        [Fact]
        public void LeaderboardRanksPlayersAndOpensAnothersProfileButNotOnesOwn()
        {
            var rook = backend.NewReader("rookwillow", score: 5);
            var me = backend.NewReader("tallowjay");
            string folder;
            using (var app = backend.Start(me))
            {
                Do(app, "tap Heroes");
                var heroes = app.ViewModel<HeroViewModel>();
                // The expected order is rebuilt from the store: only users with a nickname, by
                // score descending, ties by ascending id. The top three fill the podium, the next
                // 17 the rows, and Self is the signed-in reader's own entry. With score 5,
                // rookwillow outranks the zero-score readers.
                var ranked = backend.Server.Read(store => store.Users.Values.Where(u => !string.IsNullOrEmpty(u.Nickname))
                    .OrderByDescending(u => u.Score).ThenBy(u => u.Id).Select(u => u.Id).ToList());
                Assert.Equal(ranked.Take(3), app.Run(() => new[] { heroes.First, heroes.Second, heroes.Third }.Select(r => r.User.Id)));
                Assert.Equal(ranked.Skip(3).Take(17), app.Run(() => heroes.Rows.Take(17).Select(r => r.User.Id)));
                Assert.Equal(me.Id, app.Run(() => heroes.Self.User.Id));

                var screen = app.Snapshot();
                Assert.Contains("• [Bogdan Leskov] — panelhopper — Position 1", screen);
                Assert.Contains("• tallowjay — Position", screen);
                // One's own row is shown but can't be tapped; tapping it throws InputException.
                Assert.Throws<EvdaLor.Host.Rendering.InputException>(() => app.Tap("tallowjay"));

                Do(app, "tap Mirela Tovan");
                Assert.Equal(2, app.Run(() => app.ViewModel<UserProfileViewModel>().UserData.Id));
                // The folder is kept so the second app reuses this one's stored data.
                folder = app.DataFolder;
            }

            // The next start shows the stored rows first; a player who has left the ranking then
            // leaves the rows too.
            backend.Server.Read(store => store.Users[rook.Id].Nickname = null);
            using (var app = new HostedApp(new HostSettings { ApiUrl = backend.Server.ApiUrl, DataFolder = folder }))
            {
                app.WaitIdle();
                Do(app, "tap Heroes");
                var heroes = app.ViewModel<HeroViewModel>();
                var ranked = backend.Server.Read(store => store.Users.Values.Where(u => !string.IsNullOrEmpty(u.Nickname))
                    .OrderByDescending(u => u.Score).ThenBy(u => u.Id).Select(u => u.Id).ToList());
                // The whole row list, not just its first 17, has to match the fresh ranking, so
                // the reader whose nickname was cleared is gone from the stored rows after the
                // refresh.
                Assert.Equal(ranked.Skip(3), app.Run(() => heroes.Rows.Select(r => r.User.Id)));
            }
        }

        [Fact]
        public void SearchFromTheTopBarFindsSeriesAndIssuesAndOpensAHit()
        {
            using (var app = backend.Start())
            {
                // Before any search, exactly one "[Search]" line is on the screen: the top bar's
                // button.
                Assert.Single(app.Snapshot().Split('\n'), line => line == "[Search]");
                // The first tap opens the search page from the top bar; the second, after the
                // query is typed, runs the search.
                Do(app, "tap Search", "type Search lantern", "tap Search");
                var search = app.ViewModel<SearchViewModel>();
                Assert.Equal(SearchState.Normal, app.Run(() => search.SearchState));
                var screen = app.Snapshot();
                Assert.Contains("Series\n• The Lantern Keepers — EvdaLor Originals", screen);
                Assert.Contains("Issues\n• [The Lantern Keepers #1]", screen);
                Assert.Contains("• [The Lantern Keepers #2] — #2 — The Lantern Keepers #2: The Drowned Bell", screen);

                Do(app, "tap ShowSeries");
                Assert.Equal("The Lantern Keepers", app.Run(() => app.ViewModel<ShopSeriesViewModel>().Series.Data.Name));
            }
        }

        [Fact]
        public void GameWidgetShowsTheLinkedPlayerOpensTheGameAndHidesForGood()
        {
            var me = backend.NewReader("cinderlark");
            // The game code is written straight into the store, so the widget starts out linked to
            // a player.
            backend.Server.Read(store => store.Users[me.Id].GameCode = "STAR-4821");
            using (var app = backend.Start(me))
            {
                Do(app, "tap ico_nav_main");
                Assert.Contains("• 12 Vessa Quill — Fight! — Your energy is full!\n  [Discard] [GotoGame]", app.Snapshot());

                Do(app, "tap GotoGame");
                // The game isn't installed: its store page.
                Assert.Contains("(opened outside the app: market://details?id=" + Const.Config.DroidGamePackageName + ")", app.Snapshot());

                // Keep in the confirmation leaves the widget in place; only Remove hides it and
                // saves HideGameWidget in the reader's settings.
                Do(app, "tap Discard", "tap Keep");
                Assert.Contains("Vessa Quill", app.Snapshot());
                Do(app, "tap Discard", "tap Remove");
                Assert.DoesNotContain("Vessa Quill", app.Snapshot());
                Assert.True(app.Resolve<IUserService>().GetMySettings().HideGameWidget);
                // The start page's next reload asks the factory, which has no widget for it now.
                Assert.Null(app.RunAsync(() => app.Resolve<ILayoutFactory>().GetGameWidget()).Result);
            }
        }

        [Fact]
        public void GameAccountIsLinkedByItsCodeAfterAWrongOneIsRefused()
        {
            var me = backend.NewReader("emberfinch");
            using (var app = backend.Start(me))
            {
                Do(app, "tap ico_nav_main");
                // With no game code linked, the widget shows the sign-up offer instead of a
                // player.
                Assert.Contains("• Play for free — Sign up and get  a gift — x50\n  [Discard] [GotoGame]", app.Snapshot());

                // A wrong code leaves the dialog open with the invalid-code error.
                Do(app, "tap GotoGame", "type Code STAR-0000", "tap Link account");
                var dialog = app.ViewModel<GameAttachDialogViewModel>();
                Assert.Contains(AppResources.GameAccountInvalidCodeError, app.Snapshot());

                Do(app, "type Code STAR-7730", "tap Link account");
                // A right code closes the dialog, fills its UserInfo, switches the widget to the
                // linked player and stores the code on the server.
                Assert.IsNotType<GameAttachDialogViewModel>(app.CurrentViewModel);
                Assert.Equal("Orrin Dusk", dialog.UserInfo.NickName);
                Assert.Contains("• 5 Orrin Dusk — Fight! — New adventures are waiting!", app.Snapshot());
                Assert.Equal("STAR-7730", backend.Server.Read(store => store.Users[me.Id].GameCode));
            }
        }

        #endregion

        #region The rules the jobs rest on

        [Fact]
        public void FriendStatusesFollowTheRequestsBothWays()
        {
            var me = backend.NewReader("sedgecat");
            var asked = backend.NewReader("wickhare");
            var asker = backend.NewReader("pollenbat");
            var friend = backend.NewReader("slatecrow");
            var confirmer = backend.NewReader("fernmole");
            var fromAsker = backend.Request(asker.Id, me.Id);
            var withFriend = backend.Request(friend.Id, me.Id, RequestStatus.Accepted);
            backend.Request(me.Id, confirmer.Id, RequestStatus.Accepted);
            using (var app = backend.Start(me))
            {
                var service = app.Resolve<IFriendsService>();
                var all = app.RunAsync(() => service.GetAllFriends()).Result.Data;
                Friend Of(UserRecord user) => all.Single(f => f.Id == user.Id);
                // An open request to me, with its AddedBy notification; an accepted one, mine
                // confirmed (a Confirmation names the request) or old news.
                Assert.Equal((FriendStatus.Requested, true, fromAsker), (Of(asker).Status, Of(asker).IsNew, Of(asker).RequestId));
                Assert.Equal((FriendStatus.Friend, false), (Of(friend).Status, Of(friend).IsNew));
                Assert.Equal((FriendStatus.Friend, true), (Of(confirmer).Status, Of(confirmer).IsNew));

                // A reader with no request either way comes back with status None.
                var other = app.RunAsync(() => service.GetFriend(new User { Id = asked.Id })).Result;
                Assert.Equal(FriendStatus.None, other.Status);
                Assert.True(app.RunAsync(() => service.SendRequestTo(other)).Result.IsSuccess);
                var toAsked = backend.Server.Read(store => store.RequestBetween(me.Id, asked.Id, RequestStatus.OPEN).Id);
                Assert.Equal((FriendStatus.Invited, toAsked), (other.Status, other.RequestId));

                Assert.True(app.RunAsync(() => service.CancelRequestTo(other)).Result.IsSuccess);
                Assert.True(app.RunAsync(() => service.RejectRequestFrom(Of(asker))).Result.IsSuccess);
                Assert.True(app.RunAsync(() => service.RemoveFriend(Of(friend))).Result.IsSuccess);
                // Cancelling, rejecting and removing all bring the local status back to None. On
                // the server, removing a friend cancels the accepted request, e.g. withFriend goes
                // from Accepted to Canceled.
                Assert.All(new[] { other, Of(asker), Of(friend) }, f => Assert.Equal(FriendStatus.None, f.Status));
                Assert.Equal(new[] { RequestStatus.Canceled, RequestStatus.Rejected, RequestStatus.Canceled },
                    new[] { toAsked, fromAsker, withFriend }.Select(backend.StatusOf));
            }
        }

        [Fact]
        public void AStaleRequestIsRefusedWithTheServersMessageAndAProfilesBefriendAcceptsAPendingOne()
        {
            var me = backend.NewReader("dunlinfox");
            var keen = backend.NewReader("alderwisp");
            var fickle = backend.NewReader("brackenowl");
            var fromKeen = backend.Request(keen.Id, me.Id);
            var fromFickle = backend.Request(fickle.Id, me.Id);
            using (var app = backend.Start(me))
            {
                Do(app, "tap Friends");
                var friends = app.ViewModel<FriendsViewModel>();
                // The request is cancelled behind the page's back, so the page still shows it as
                // open.
                backend.Server.Read(store => store.FriendRequests[fromFickle].Status = RequestStatus.Canceled);

                Do(app, "tap brackenowl > AcceptRequest");
                // The server refuses the accept and its message appears in an alert, while the
                // page's entry stays Requested.
                Assert.Contains("== dialog: AlertView (AlertViewModel)\nError\n[ico_modal_exit]\nNo open friendship request", app.Snapshot());
                Assert.Equal(FriendStatus.Requested, app.Run(() => friends.AllItemsCollection.OfType<Friend>().Single(f => f.Id == fickle.Id).Status));
                Do(app, "tap OK");

                // SendRequest on the profile of someone who already asked me accepts their open
                // request instead of sending a new one.
                Do(app, "tap alderwisp > ShowProfile", "tap SendRequest");
                Assert.Equal(RequestStatus.Accepted, backend.StatusOf(fromKeen));
                Assert.Equal(FriendStatus.Friend, app.Run(() => ((Friend)app.ViewModel<UserProfileViewModel>().UserData).Status));
            }
        }

        [Fact]
        public void SearchAsksOnlyForTheCategoriesTheSettingsDialogLeavesOnAndSaysWhenNothingIsFound()
        {
            using (var app = backend.Start())
            {
                // Series and Issues are switched off in the settings dialog, leaving only Players
                // on.
                Do(app, "tap Search", "tap ico_search_settings", "tap Series", "tap Issues", "tap ico_modal_exit");
                var search = app.ViewModel<SearchViewModel>();
                Assert.Equal((false, false, true), app.Run(() => (search.SearchInSeries, search.SearchInSingles, search.SearchInUsers)));
                // A blank query finds nothing without asking.
                Assert.Equal(SearchState.NotFound, app.Run(() => search.SearchState));

                Do(app, "type Search an", "tap Search");
                var screen = app.Snapshot();
                // With only Players on, the results show players alone; the series and issue
                // sections have no entries.
                Assert.Contains("Players\n• Mirela Tovan — inkwhisker\n  [SendRequest] [ShowProfile]", screen);
                Assert.Contains("• Bogdan Leskov — panelhopper", screen);
                Assert.DoesNotContain("Series\n•", screen);
                Assert.DoesNotContain("Issues\n•", screen);

                // A friend action asks an anonymous reader to sign in first, and sends nothing.
                Do(app, "tap Mirela Tovan > SendRequest");
                Assert.NotNull(app.ViewModel<ViewModels.Auth.LoginViewModel>());
                Do(app, "back");
                // Returning from the login screen leaves the hit's status untouched: nothing was
                // sent.
                Assert.Equal(FriendStatus.None, app.Run(() => search.AllItemsCollection.OfType<SearchViewModel.ItemViewModel<Friend>>().First().Data.Status));

                Do(app, "type Search quokka", "tap Search");
                Assert.Equal(SearchState.NotFound, app.Run(() => search.SearchState));
                Assert.Contains(AppResources.SearchNotFound, app.Snapshot());

                // Turning Players off too leaves no category, so even a query that matched before
                // finds nothing.
                Do(app, "type Search lantern", "tap ico_search_settings", "tap Players", "tap ico_modal_exit");
                Assert.Equal(SearchState.NotFound, app.Run(() => search.SearchState));
            }
        }

        [Fact]
        public void AGameCodeMustBeGivenAndOneLinkedToAnotherReaderIsRefused()
        {
            var me = backend.NewReader("gorsemoth");
            var other = backend.NewReader("heathvole");
            backend.Server.Read(store => store.Users[other.Id].GameCode = "STAR-4821");
            using (var app = backend.Start(me))
            {
                Do(app, "tap ico_nav_main", "tap GotoGame");
                var dialog = app.ViewModel<GameAttachDialogViewModel>();
                // Typed directly, without the Do helper; a whitespace-only code keeps the confirm
                // command disabled.
                app.Type("Code", "   ");
                Assert.False(app.Run(() => dialog.ConfirmCommand.CanExecute(null)));

                Do(app, "type Code STAR-4821", "tap Link account");
                // A code already linked to another reader is refused and nothing is stored for me.
                Assert.Contains(AppResources.GameAccounInUseError, app.Snapshot());
                Assert.Null(backend.Server.Read(store => store.Users[me.Id].GameCode));

                Do(app, "tap ico_modal_exit");
                // Closing the dialog after the refusal leaves UserInfo empty and the widget back
                // on the sign-up offer.
                Assert.Null(dialog.UserInfo);
                Assert.Contains("• Play for free", app.Snapshot());
            }
        }

        #endregion
    }
}
