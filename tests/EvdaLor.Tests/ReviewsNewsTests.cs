/*
 * UI tests of reviews, news, comments and page comments share one BackendServer and one parent
 * temp folder through the nested Backend fixture. StartApp gives each app its own subfolder, so
 * every app starts with no cache and no sign-in, and signs in only by typing credentials into the
 * screen. The Mirela and Bogdan constants are user ids in the server's store. Tests first adjust
 * store data inside Server.Read, then tap and type, then compare view-model state, read on the app
 * side through host.Run, with the records on the server. Some checks skip the screen and call
 * resolved services or repositories directly.
 */
using System;
using System.IO;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Host;
using EvdaLor.Localization;
using EvdaLor.Server;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Reader;
using Xunit;

namespace EvdaLor.Tests
{
    /// <summary>Reviews, news, comments and page comments, as the user reaches them through the app the
    /// host composes, against one backend stand-in for the class. Each test keeps to items of its own
    /// (the reviews of singles 101, 201, 301 and series 10, 20; news 1, 2, 3; page 1 of single 101), so
    /// they don't see each other's writes.</summary>
    [Collection(AppCollection.Name)]
    public class ReviewsNewsTests : IClassFixture<ReviewsNewsTests.Backend>
    {
        /// <summary>
        /// The class fixture. Folder is only a parent, and each app gets its own subfolder.
        /// </summary>
        public sealed class Backend : IDisposable
        {
            public BackendServer Server { get; } = BackendServer.Start();
            public string Folder { get; } = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));

            public void Dispose()
            {
                // The server is stopped first, then the whole tree is deleted, including every
                // app's subfolder.
                Server.Dispose();
                if (Directory.Exists(Folder))
                    Directory.Delete(Folder, recursive: true);
            }
        }

        /// <summary>
        /// User ids as they appear in store records (UserId, Likes, ViewedBy).
        /// </summary>
        private const int Mirela = 2, Bogdan = 3;
        private readonly Backend backend;
        private BackendServer Server => backend.Server;

        public ReviewsNewsTests(Backend backend)
        {
            this.backend = backend;
        }

        /// <summary>The app on a fresh data folder, signed in through the Profile tab when a user is given.</summary>
        private HostedApp StartApp(string email = null, string password = null, string platform = "Android")
        {
            // A new subfolder per app, so no app sees another app's cache or sign-in. Android
            // unless a test passes another platform.
            var host = new HostedApp(new HostSettings { ApiUrl = Server.ApiUrl, DataFolder = Path.Combine(backend.Folder, Guid.NewGuid().ToString("N")), Platform = platform });
            // If sign-in fails, the host is disposed before the exception leaves, so a failed
            // start leaves no app running.
            try
            {
                host.WaitIdle();
                if (email == null)
                    return host;
                // Otherwise the app is reached through the Profile tab.
                if (host.ViewModel<ViewModels.Auth.iOSLoginViewModel>() == null) // iOS starts at its sign-in gate
                    Tap(host, "Profile");
                else
                    Tap(host, "Sign in");
                host.Type("Email", email);
                host.Type("Password", password);
                Tap(host, "Sign in");
                return host;
            }
            catch
            {
                host.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Unlike the profile tests, a failed tap is not wrapped with a snapshot.
        /// </summary>
        private static void Tap(HostedApp host, string text)
        {
            host.Tap(text);
            host.WaitIdle();
        }

        /// <summary>
        /// Flattens a mixed list to the texts of Review, Comment and PageComment items. Anything
        /// else, such as loader rows, maps to null and is dropped, so lengths count real entries
        /// only.
        /// </summary>
        private static string[] Texts(System.Collections.Generic.IEnumerable<object> items) =>
            items.Select(i => (i as Review)?.Text ?? (i as Comment)?.Text ?? (i as PageComment)?.Text).Where(t => t != null).ToArray();

        [Fact]
        public void ReviewsOfASingleShowNewestOrMostLikedFirstAndExpand()
        {
            // Bogdan's older review of Saltmarsh Detectives #1 has a like: it leads the popular order.
            Server.Read(s => s.Reviews.Values.Single(r => r.SingleId == 201 && r.UserId == Bogdan).Likes.Add(1));
            using (var host = StartApp())
            {
                Tap(host, "Shop");
                Tap(host, "Saltmarsh Detectives #1#1");
                var single = host.ViewModel<SingleViewModel>();
                Assert.Equal(201, host.Run(() => single.Single.Data.Id));
                // Reads the list on the app side every time it is called, so each call sees the
                // current order.
                string[] Shown() => host.Run(() => Texts(single.ReviewProvider.Reviews));

                // Default order: newest first.
                Assert.Equal(new[] { "I read it twice in one evening.", "Slow start, brilliant last page." }, Shown());
                Tap(host, "Popular");
                Assert.Equal(SortType.PopularReview, host.Run(() => single.ReviewProvider.SortType));
                Assert.Equal(new[] { "Slow start, brilliant last page.", "I read it twice in one evening." }, Shown());
                Assert.Contains("(Popular)", host.Snapshot());

                Tap(host, "Slow start, brilliant last page. > Expand");
                // After Expand, the first review's MaxLines is 0.
                Assert.Equal(0, host.Run(() => single.ReviewProvider.Reviews.First().MaxLines));
            }
        }

        [Fact]
        public void WritingASeriesReviewWithStarsAndABadgeRecomputesTheRatingShown()
        {
            using (var host = StartApp("bogdan@evdalor.test", "saltmarsh7"))
            {
                Tap(host, "Shop");
                Tap(host, "The Lantern Keepers");
                // Before this test, series 10 has one review rated 4.
                Assert.Contains("Rating 4 (1)", host.Snapshot());

                Tap(host, "WriteReview");
                var write = host.ViewModel<WriteReviewViewModel>();
                // The existing comment covers why the rating is five.
                Assert.Equal(5f, host.Run(() => write.Rating)); // no review of his yet: a new one starts at five stars
                host.Type("Share your impressions", "Lovely lamps, but the plot drifts.");
                Tap(host, "★2");
                Tap(host, "badge 1");
                Tap(host, "Save");

                var saved = Server.Read(s => s.Reviews.Values.Single(r => r.SeriesId == 10 && r.SingleId == null && r.UserId == Bogdan));
                Assert.Equal((2, "Lovely lamps, but the plot drifts.", 1), (saved.Stars, saved.Text, saved.BadgeId));
                var series = host.ViewModel<ShopSeriesViewModel>();
                // The new review's 2 stars are averaged with the earlier 4: (4 + 2) / 2 = 3, from
                // 2 reviews.
                Assert.Equal(3f, host.Run(() => series.Series.Data.Rating.Rating));
                var screen = host.Snapshot();
                Assert.Contains("Rating 3 (2)", screen);
                Assert.Contains("Lovely lamps, but the plot drifts. — Bogdan Leskov", screen);

                // Editing it opens with what was saved.
                Tap(host, "EditReview");
                write = host.ViewModel<WriteReviewViewModel>();
                // The edit page is filled from the saved text and stars.
                Assert.Equal(("Lovely lamps, but the plot drifts.", 2f), host.Run(() => (write.FullText, write.Rating)));
            }
        }

        [Fact]
        public void OnIosTheReviewIsWrittenOnTheFormsPage()
        {
            // Platform "iOS" makes StartApp sign in through the sign-in gate.
            using (var host = StartApp("mirela@evdalor.test", "lantern42", "iOS"))
            {
                Tap(host, "Shop");
                Tap(host, "Saltmarsh Detectives");
                Tap(host, "WriteReview");
                Assert.Contains("WriteReviewPage (WriteReviewViewModel)", host.Snapshot());
                host.Type("Share your impressions", "Grumpy pilots, read on an iPhone.");
                Tap(host, "★3");
                // On this page, the Save button's label comes from resources.
                Tap(host, AppResources.ReviewSave);

                var saved = Server.Read(s => s.Reviews.Values.Single(r => r.SeriesId == 20 && r.SingleId == null && r.UserId == Mirela));
                Assert.Equal((3, "Grumpy pilots, read on an iPhone."), (saved.Stars, saved.Text));
                Assert.NotNull(host.ViewModel<ShopSeriesViewModel>());
            }
        }

        [Fact]
        public void LikingAReviewTwiceLikesThenUnlikesIt()
        {
            using (var host = StartApp("mirela@evdalor.test", "lantern42"))
            {
                Tap(host, "Shop");
                Tap(host, "The Lantern Keepers #1#1");
                var single = host.ViewModel<SingleViewModel>();
                var review = host.Run(() => single.ReviewProvider.Reviews.Single(r => r.Author?.Id == Bogdan));
                // Reads the review's likes straight from the store, using the id of the object
                // shown in the app.
                int[] Likes() => Server.Read(s => s.Reviews[review.Id].Likes.ToArray());

                Tap(host, "The lamp-lighting scene on page three is gorgeous. > VoteFor");
                // The same Review object is updated in place: Power 1 and liked.
                Assert.Equal((1, true), host.Run(() => (review.Power, review.IsLiked)));
                Assert.Equal(new[] { Mirela }, Likes());
                Assert.Contains("The lamp-lighting scene on page three is gorgeous. — Bogdan Leskov — panelhopper — Stars 5 — Power 1", host.Snapshot());

                // A second vote on the same review removes the like, and Power goes back to 0.
                Tap(host, "The lamp-lighting scene on page three is gorgeous. > VoteFor");
                Assert.Equal((0, false), host.Run(() => (review.Power, review.IsLiked)));
                Assert.Empty(Likes());
            }
        }

        [Fact]
        public void TheStartFeedMergesNewsWithFriendsActionsAndOpensWhatAnActionIsAbout()
        {
            // An action about a news item that is gone can't be shown.
            Server.Read(s =>
            {
                // News item 999 does not exist, so this action must be left out of the feed.
                s.AddFeed(s.Users[Mirela], API.FriendActionType.Comment, API.FriendActionObjectType.News, 999, API.FriendActionResultType.NewsComment, 998, DateTime.UtcNow, "commented on lost news", "");
                return 0;
            });
            using (var host = StartApp())
            {
                // A guest's feed is the news alone, asked without an error.
                var start = host.ViewModel<StartViewModel>();
                // Loading the feed as a guest must not produce an UNAUTHORISED error.
                Assert.DoesNotContain(host.Errors, e => e.Contains("UNAUTHORISED"));
                Assert.Empty(host.Run(() => start.NewsProvider.Collection.OfType<FriendAction>().ToList()));

                Tap(host, "Profile");
                host.Type("Email", "bogdan@evdalor.test");
                host.Type("Password", "saltmarsh7");
                Tap(host, "Sign in");
                Tap(host, "ico_nav_main");

                // Loader rows are excluded, leaving only the news, actions and cards.
                var feed = host.Run(() => start.NewsProvider.Collection.OfType<IDateable>().Where(d => !(d is ILoader)).ToList());
                var actions = feed.OfType<FriendAction>().ToList();
                Assert.All(actions, a => Assert.Equal(Mirela, a.User.Id));
                Assert.Contains(actions, a => a.ResultType == FriendActionResult.PageComment);
                Assert.DoesNotContain(actions, a => a.ObjectId == 999);
                Assert.Equal(3, feed.OfType<News>().Count());
                // The card has no date order of its own, so it is left out of the ordering check.
                // Everything else must be newest first.
                var dated = feed.Where(d => !(d is ProfileAttacher)).Select(d => d.Date).ToList();
                Assert.Equal(dated.OrderByDescending(d => d), dated);
                Assert.IsType<ProfileAttacher>(feed[1]); // Bogdan has no VK account: the card sits second

                // Tapping a rating action opens the series it is about: 10.
                Tap(host, "rated the series The Lantern Keepers");
                var series = host.ViewModel<ShopSeriesViewModel>();
                Assert.Equal(10, host.Run(() => series.Series.Data.Id));
            }
        }

        [Fact]
        public void NewsDetailsShowCommentsNewestOrMostLikedFirstAndThePreviewItsImages()
        {
            // Mirela's older comment on "Find the hidden objects" has a like, Bogdan's newer one none.
            Server.Read(s =>
            {
                // The like comes from user 1. Bogdan's new comment, added next, is the latest but
                // has no likes.
                s.NewsComments.Values.Single(c => c.NewsId == 3 && c.UserId == Mirela).Likes.Add(1);
                return s.AddNewsComment(s.Users[Bogdan], 3, "The key was behind the lamp.", -1, DateTime.UtcNow);
            });
            using (var host = StartApp())
            {
                Tap(host, "Find the hidden objects");
                var details = host.ViewModel<NewsDetailsViewModel>();
                string[] Shown() => host.Run(() => Texts(details.Comments));

                // Newest first, then Popular puts the liked comment first, and New restores the
                // date order.
                Assert.Equal(new[] { "The key was behind the lamp.", "Found the brass key straight away." }, Shown());
                Tap(host, "Popular");
                Assert.Equal(new[] { "Found the brass key straight away.", "The key was behind the lamp." }, Shown());
                Tap(host, "New");
                Assert.Equal("The key was behind the lamp.", Shown()[0]);

                Tap(host, "ShowPreview");
                var preview = host.ViewModel<NewsPreviewViewModel>();
                // Only file names without extensions are compared, taken from each image URI's
                // local path.
                Assert.Equal(new[] { "3", "3-a", "3-b" }, host.Run(() => preview.Images.Select(i => Path.GetFileNameWithoutExtension(new Uri(i).LocalPath)).ToArray()));
                Assert.Contains("image: 3-b", host.Snapshot());
            }
        }

        [Fact]
        public void CommentingOnNewsWithABadgeAndLikingNewsAndComments()
        {
            using (var host = StartApp("bogdan@evdalor.test", "saltmarsh7"))
            {
                Tap(host, "ico_nav_main");
                Tap(host, "Orbit of Glass is complete");
                var details = host.ViewModel<NewsDetailsViewModel>();
                var news = host.Run(() => details.News);

                Tap(host, "WriteComment");
                host.Type("Write a message", "Glass tides, what an ending.");
                Tap(host, "badge 1");
                Tap(host, "Save");
                // Single assumes no other test comments on news 2 in this class's store.
                var stored = Server.Read(s => s.NewsComments.Values.Single(c => c.NewsId == 2));
                Assert.Equal((Bogdan, "Glass tides, what an ending.", 1), (stored.UserId, stored.Text, stored.BadgeId));
                var write = host.ViewModel<WriteCommentViewModel>();
                Assert.Equal(new[] { "Glass tides, what an ending." }, host.Run(() => Texts(write.Comments)));
                // After sending, the comment appears in the page's own list and the input is
                // cleared.
                Assert.Equal("", host.Run(() => write.FullText));

                host.Back();
                host.WaitIdle();
                // The same News object that the details page holds now counts the new comment.
                Assert.Equal(1, host.Run(() => news.CommentsCount));
                var comment = host.Run(() => details.Comments.Single(c => c.Author != null));
                Assert.Equal(1, comment.Badge.Id);

                Tap(host, "Like");
                Assert.Equal((1, true), host.Run(() => (news.LikeCount, news.IsLiked)));
                Tap(host, "Glass tides, what an ending. > VoteFor");
                Assert.Equal((1, true), host.Run(() => (comment.Power, comment.IsLiked)));
                // Each like is recorded once, under the signed-in user's id.
                Assert.Equal((Bogdan, Bogdan), Server.Read(s => (s.NewsLikes[2].Single(), s.NewsComments[stored.Id].Likes.Single())));

                Tap(host, "Like");
                Tap(host, "Glass tides, what an ending. > VoteFor");
                // Tapping Like and VoteFor again removes both likes, on screen and in the store.
                Assert.Equal((0, 0), host.Run(() => (news.LikeCount, comment.Power)));
                Assert.Equal((0, 0), Server.Read(s => (s.NewsLikes[2].Count, s.NewsComments[stored.Id].Likes.Count)));
            }
        }

        [Fact]
        public void TheReaderTakesPageCommentsWithABadgeMarksThemViewedAndAReview()
        {
            // Written before the app starts: a comment on page 1 of single 101 of series 10. Its
            // id is kept to check ViewedBy.
            var bogdans = Server.Read(s => s.AddPageComment(s.Users[Bogdan], 10, 101, 1, "The guild hall, at last.", -1, DateTime.UtcNow).Id);
            using (var host = StartApp("mirela@evdalor.test", "lantern42"))
            {
                Tap(host, "ico_nav_main");
                Tap(host, "The Lantern Keepers #1#1 > Read");
                var reader = host.ViewModel<ReaderViewModel>();
                Assert.NotNull(reader);

                // The command runs on the app side. WaitIdle lets the comments page open.
                host.Run(() => reader.WritePageReviewCommand.Execute(null));
                host.WaitIdle();
                var comments = host.Run(() => reader.PageCommentsViewModel);
                Assert.Equal(new[] { "The guild hall, at last." }, host.Run(() => Texts(comments.AllItemsCollection.Cast<object>())));
                // Showing the page comments marks them as viewed by the reader on the backend.
                Assert.Contains(Mirela, Server.Read(s => s.PageComments[bogdans].ViewedBy.ToArray()));

                host.Type("Write a message", "Nell's lantern is the brightest.");
                Tap(host, "badge 3");
                Tap(host, "Save");
                var stored = Server.Read(s => s.PageComments.Values.Single(c => c.UserId == Mirela && c.SingleId == 101 && c.Page == 1));
                Assert.Equal(("Nell's lantern is the brightest.", 3), (stored.Text, stored.BadgeId));
                // The new comment comes first, above the older one.
                Assert.Equal(new[] { "Nell's lantern is the brightest.", "The guild hall, at last." }, host.Run(() => Texts(comments.AllItemsCollection.Cast<object>())));
                // CommentCount is text. The input is emptied after the save.
                Assert.Equal(("2", ""), host.Run(() => (reader.CommentCount, comments.Text)));

                // The end-of-comic review panel.
                host.Run(() =>
                {
                    // The end-of-comic panel's fields are set directly, then saved inside the same
                    // app-side call.
                    reader.Review.FullText = "Read it by lamplight.";
                    reader.Review.Rating = 3;
                    reader.Review.SaveCommand.Execute(null);
                });
                host.WaitIdle();
                var review = Server.Read(s => s.Reviews.Values.Single(r => r.SingleId == 101 && r.UserId == Mirela));
                Assert.Equal((3, "Read it by lamplight."), (review.Stars, review.Text));
                // The single's rating now counts two reviews: one already there and this new one.
                Assert.Equal(2, host.Resolve<IContentService>().GetSingles(new[] { 101 }, false).Single().Rating.Count);
                // Saving the review leaves the reader open, as the same instance.
                Assert.Same(reader, host.ViewModel<ReaderViewModel>());
            }
        }

        [Fact]
        public void ReviewAndCommentTextsAreCheckedAtTheirLimits()
        {
            // 0.4 stars is below the 0.5 minimum.
            Assert.False(InputValidator.CheckReviewRating(0.4f, out var message));
            Assert.Equal(AppResources.ReviewValidationRating, message);
            Assert.True(InputValidator.CheckReviewRating(0.5f, out _));
            Assert.True(InputValidator.CheckReviewText(null, out _)); // the text is optional
            Assert.True(InputValidator.CheckReviewText(new string('a', 200), out _));
            Assert.False(InputValidator.CheckReviewText(new string('a', 201), out message));
            Assert.Equal(AppResources.ReviewValidationLongText, message);
            // An empty comment is refused, while an empty review text passes.
            Assert.False(InputValidator.CheckCommentText("", out message));
            Assert.Equal(AppResources.CommentValidationShortText, message);
            Assert.True(InputValidator.CheckCommentText(new string('a', 200), out _));
            Assert.False(InputValidator.CheckCommentText(new string('a', 201), out message));
            Assert.Equal(AppResources.CommentValidationLongText, message);
        }

        [Fact]
        public void AnInvalidReviewOrCommentIsRefusedWithTheRulesMessageAndNotSent()
        {
            using (var host = StartApp("mirela@evdalor.test", "lantern42"))
            {
                var navigator = host.Resolve<Navigation.IMainPageNavigator>();
                // The write page is pushed directly for single 301 of series 30, with no
                // navigation to reach it.
                host.RunAsync(() => navigator.PushScreenAsync<WriteReviewViewModel>(vm => vm.SetupForSingleReview("Orbit of Glass", "#1", 30, 301))).Wait();
                host.WaitIdle();
                var review = host.ViewModel<WriteReviewViewModel>();
                // Rating 0 is set on the view model, since no star tap can give zero.
                host.Run(() => review.Rating = 0);
                Tap(host, "Save");
                Assert.Contains(AppResources.ReviewValidationRating, host.Snapshot());
                // The validation message is a dialog that must be dismissed before the next input.
                Tap(host, AppResources.Ok);
                Tap(host, "★4");
                host.Type("Share your impressions", new string('a', 201));
                Tap(host, "Save");
                Assert.Contains(AppResources.ReviewValidationLongText, host.Snapshot());
                Tap(host, AppResources.Ok);
                // Neither refusal reached the backend.
                Assert.False(Server.Read(s => s.Reviews.Values.Any(r => r.SingleId == 301 && r.UserId == Mirela)));

                // The first cached news item becomes the comment's target.
                var news = host.Resolve<ISocialService>().GetNewsAsync(0, 10, cached: true).Result.Data.First();
                host.RunAsync(() => navigator.PushScreenAsync<WriteCommentViewModel>(vm => vm.News = news)).Wait();
                host.WaitIdle();
                host.Type("Write a message", "   ");
                // With blanks only, the Save button is absent from the screen.
                Assert.DoesNotContain("[Save]", host.Snapshot()); // nothing but blanks: no send button
                host.Type("Write a message", new string('b', 201));
                Tap(host, "Save");
                Assert.Contains(AppResources.CommentValidationLongText, host.Snapshot());
                // No stored comment starts with the over-long text.
                Assert.DoesNotContain(Server.Read(s => s.NewsComments.Values.Select(c => c.Text).ToList()), t => t.StartsWith("bbb"));

                var page = host.Resolve<PageCommentViewModel>();
                // The counter counts raw characters, blanks included, "3/180", yet blanks alone
                // are not valid. Valid text has 1 to 180 characters that are not all blank: 180
                // passes, 181 fails.
                Assert.Equal((false, "3/180"), host.Run(() => { page.Text = "   "; return (page.IsValid, page.CharsText); }));
                Assert.Equal((true, "180/180"), host.Run(() => { page.Text = new string('c', 180); return (page.IsValid, page.CharsText); }));
                Assert.Equal((false, "181/180"), host.Run(() => { page.Text = new string('c', 181); return (page.IsValid, page.CharsText); }));
                // At 181 characters, the save command cannot run.
                Assert.False(host.Run(() => page.SaveCommand.CanExecute(null)));
            }
        }

        [Fact]
        public void WhatTheBackendRefusesLeavesTheItemAsItWas()
        {
            using (var host = StartApp("bogdan@evdalor.test", "saltmarsh7"))
            {
                var remote = host.Resolve<IRemoteRepository>();
                // Id 99999 is absent from the store, so each like call fails. The local objects
                // must keep their Power, IsLiked and LikeCount.
                var review = new Review { Id = 99999, LocalizedSingleId = 101, Power = 3 };
                Assert.False(remote.LikeReview(review).IsSuccess);
                Assert.Equal((3, false), (review.Power, review.IsLiked));
                var comment = new Comment { Id = 99999, Power = 2, IsLiked = true };
                Assert.False(remote.LikeComment(comment).IsSuccess);
                Assert.Equal((2, true), (comment.Power, comment.IsLiked));
                var lost = new News { Id = 99999, LikeCount = 4 };
                Assert.False(remote.LikeNews(lost).IsSuccess);
                Assert.Equal(4, lost.LikeCount);

                // The backend takes the call but not the comment (blank): the app's own message.
                var news = new News { Id = 2, CommentsCount = 7 };
                // The call reaches news 2, but the backend rejects the blank text. The app reports
                // its own message and the comment count stays at 7.
                var sent = remote.SendMyComment(news, new Comment { Text = " ", Badge = UserBadge.Empty });
                Assert.Equal((false, AppResources.ServerErrorNewsComment), (sent.IsSuccess, sent.Message));
                Assert.Equal(7, news.CommentsCount);
                // Page 99 is past the single's last page, so the result fails with no data.
                var onPage = remote.WritePageComment(10, 101, 99, "Past the last page.", UserBadge.Empty.Id);
                Assert.Equal((false, null), (onPage.IsSuccess, onPage.Data));
            }
        }

        [Fact]
        public void CommentsComeTenAtATimeAndTheRestOnDemand()
        {
            Server.Read(s =>
            {
                // A reader of their own (the signed-in users' achievements stay as they were).
                var reader = new UserRecord { Id = s.NextId(), Nickname = "quillfeather", CreatedAt = DateTime.UtcNow };
                s.Users.Add(reader.Id, reader);
                // Eleven comments, one minute apart, so note 11 is the newest.
                return Enumerable.Range(1, 11).Select(i => s.AddNewsComment(reader, 1, "Monthly, note " + i, -1, DateTime.UtcNow.AddMinutes(i))).ToList();
            });
            using (var host = StartApp())
            {
                Tap(host, "Saltmarsh Detectives goes monthly");
                var details = host.ViewModel<NewsDetailsViewModel>();
                // The first page holds ten comments, newest first.
                Assert.Equal(10, host.Run(() => Texts(details.Comments).Length));
                Assert.Equal("Monthly, note 11", host.Run(() => Texts(details.Comments)[0]));
                Tap(host, AppResources.Loading); // the list's "show more" row
                var shown = host.Run(() => Texts(details.Comments));
                // Eleven notes plus one comment already on news 1 make 12. The older comment comes
                // last.
                Assert.Equal(12, shown.Length);
                Assert.Equal("A case a month! Subscribed.", shown.Last());
                // With nothing left to load, the loader row reports Completed.
                Assert.Equal(LoaderState.Completed, host.Run(() => details.Comments.OfType<ILoader>().Single().State));
            }
        }

        [Fact]
        public void OfflineTheFeedKeepsTheCachedNewsAndOffersARetry()
        {
            // A server of its own, not the fixture's, so stopping it affects no other test.
            var server = BackendServer.Start();
            using (var host = new HostedApp(new HostSettings { ApiUrl = server.ApiUrl, DataFolder = Path.Combine(backend.Folder, Guid.NewGuid().ToString("N")) }))
            {
                host.WaitIdle();
                // The first load has filled the news cache. Only then is the server stopped.
                server.Dispose();
                var start = host.ViewModel<StartViewModel>();
                // Reload returns false when the network fails.
                Assert.False(host.RunAsync(() => start.NewsProvider.Reload(false)).Result);
                host.WaitIdle();
                Assert.Equal(3, host.Run(() => start.NewsProvider.Collection.OfType<News>().Count()));
                // The three cached news items stay, and the loader row switches to its network
                // error state with a retry button.
                Assert.Equal(LoaderState.NetworkError, host.Run(() => start.NewsProvider.Collection.OfType<ILoader>().Single().State));
                Assert.Contains("[" + AppResources.LoadingNoNetwork + "]", host.Snapshot());
            }
        }
    }
}
