// Stands in for the EvdaLor backend: reviews and their likes (ratings recomputed), news with their
// comments and likes, page comments, friends and friendship requests with their notifications, the
// feed of friends' actions, the leaderboard, achievements and the messages to and from support.
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using Thrift.Collections;

namespace EvdaLor.Server
{
    public partial class BackendApi
    {
        private static IEnumerable<T> Page<T>(IEnumerable<T> items, int offset, int limit) =>
            items.Skip(Math.Max(0, offset)).Take(limit <= 0 ? 100 : Math.Min(limit, 100));

        #region Reviews

        private UserReview ToReview(ReviewRecord review, UserRecord viewer)
        {
            var result = new UserReview
            {
                Author = ToUserProfile(store.Users[review.UserId]),
                Stars = review.Stars,
                LikeCount = review.Likes.Count,
                LikedByCurrentUser = viewer != null && review.Likes.Contains(viewer.Id),
                CreatedAt = Store.Moment(review.CreatedAt),
            };
            if (review.Text != null) result.Text = review.Text;
            var badge = review.BadgeId > 0 ? ToBadge(review.BadgeId) : null;
            if (badge != null) result.Badge = badge;
            return result;
        }

        private UserSingleReview ToSingleReview(ReviewRecord review, UserRecord viewer) => new UserSingleReview
        {
            Id = review.Id, LocalizedSeriesId = review.SeriesId, LocalizedSingleId = review.SingleId.Value, Review = ToReview(review, viewer),
        };

        private UserSeriesReview ToSeriesReview(ReviewRecord review, UserRecord viewer) => new UserSeriesReview
        {
            Id = review.Id, LocalizedSeriesId = review.SeriesId, Review = ToReview(review, viewer),
        };

        private static IEnumerable<ReviewRecord> Sorted(IEnumerable<ReviewRecord> reviews, UserReviewsSortingType sorting) =>
            sorting == UserReviewsSortingType.MOST_POPULAR
                ? reviews.OrderByDescending(r => r.Likes.Count).ThenByDescending(r => r.CreatedAt).ThenByDescending(r => r.Id)
                : reviews.OrderByDescending(r => r.CreatedAt).ThenByDescending(r => r.Id);

        public ListSingleReviewsResponse listSingleReviews(string sessionId, int localizedSingleId, int offset, int limit, UserReviewsSortingType sortingType)
        {
            var single = FindSingle(localizedSingleId);
            var viewer = Viewer(sessionId);
            return new ListSingleReviewsResponse
            {
                Rating = ToRating(store.RatingOf(single.SeriesId, single.Id)),
                Reviews = Page(Sorted(store.Reviews.Values.Where(r => r.SingleId == single.Id), sortingType), offset, limit)
                    .Select(r => ToSingleReview(r, viewer)).ToList(),
            };
        }

        public ListSeriesReviewsResponse listSeriesReviews(string sessionId, int localizedSeriesId, int offset, int limit, UserReviewsSortingType sortingType)
        {
            var series = FindSeries(localizedSeriesId);
            var viewer = Viewer(sessionId);
            return new ListSeriesReviewsResponse
            {
                Rating = ToRating(store.RatingOf(series.Id, null)),
                Reviews = Page(Sorted(store.Reviews.Values.Where(r => r.SeriesId == series.Id && r.SingleId == null), sortingType), offset, limit)
                    .Select(r => ToSeriesReview(r, viewer)).ToList(),
            };
        }

        public UserSingleReview getMySingleReview(string sessionId, int userId, int localizedSingleId)
        {
            var user = RequireUser(sessionId, userId);
            var single = FindSingle(localizedSingleId);
            var review = store.FindReview(user.Id, single.SeriesId, single.Id) ?? throw Fail(Error.NOT_FOUND, "No review of this single yet");
            return ToSingleReview(review, user);
        }

        public UserSeriesReview getMySeriesReview(string sessionId, int userId, int localizedSeriesId)
        {
            var user = RequireUser(sessionId, userId);
            FindSeries(localizedSeriesId);
            var review = store.FindReview(user.Id, localizedSeriesId, null) ?? throw Fail(Error.NOT_FOUND, "No review of this series yet");
            return ToSeriesReview(review, user);
        }

        private static void CheckStars(int stars)
        {
            if (stars < 1 || stars > 5)
                throw Fail(Error.INVALID_REQUEST, "Stars go from 1 to 5");
        }

        public LeaveReviewResponse leaveSingleReview(string sessionId, int userId, LeaveSingleReviewRequest request)
        {
            var user = RequireUser(sessionId, userId);
            var single = FindSingle(request.LocalizedSingleId);
            if (request.LocalizedSeriesId != single.SeriesId)
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} is not in series {request.LocalizedSeriesId}");
            CheckStars(request.Stars);
            var badge = CheckBadge(user, request.__isset.badgeId ? request.BadgeId : -1);
            store.SaveReview(user, single.SeriesId, single.Id, request.Stars, request.Text, badge, Now);
            return new LeaveReviewResponse { NewRating = ToRating(store.RatingOf(single.SeriesId, single.Id)) };
        }

        public LeaveReviewResponse leaveSeriesReview(string sessionId, int userId, LeaveSeriesReviewRequest request)
        {
            var user = RequireUser(sessionId, userId);
            var series = FindSeries(request.LocalizedSeriesId);
            CheckStars(request.Stars);
            var badge = CheckBadge(user, request.__isset.badgeId ? request.BadgeId : -1);
            store.SaveReview(user, series.Id, null, request.Stars, request.Text, badge, Now);
            return new LeaveReviewResponse { NewRating = ToRating(store.RatingOf(series.Id, null)) };
        }

        private ReviewRecord FindReview(int reviewId, bool single) =>
            store.Reviews.TryGetValue(reviewId, out var review) && review.SingleId.HasValue == single
                ? review : throw Fail(Error.NOT_FOUND, $"No {(single ? "single" : "series")} review {reviewId}");

        public LikeSingleReviewResponse likeSingleReview(string sessionId, int userId, int reviewId)
        {
            var user = RequireUser(sessionId, userId);
            var review = FindReview(reviewId, true);
            review.Likes.Add(user.Id);
            return new LikeSingleReviewResponse { Review = ToSingleReview(review, user) };
        }

        public LikeSingleReviewResponse unlikeSingleReview(string sessionId, int userId, int reviewId)
        {
            var user = RequireUser(sessionId, userId);
            var review = FindReview(reviewId, true);
            review.Likes.Remove(user.Id);
            return new LikeSingleReviewResponse { Review = ToSingleReview(review, user) };
        }

        public LikeSeriesReviewResponse likeSeriesReview(string sessionId, int userId, int reviewId)
        {
            var user = RequireUser(sessionId, userId);
            var review = FindReview(reviewId, false);
            review.Likes.Add(user.Id);
            return new LikeSeriesReviewResponse { Review = ToSeriesReview(review, user) };
        }

        public LikeSeriesReviewResponse unlikeSeriesReview(string sessionId, int userId, int reviewId)
        {
            var user = RequireUser(sessionId, userId);
            var review = FindReview(reviewId, false);
            review.Likes.Remove(user.Id);
            return new LikeSeriesReviewResponse { Review = ToSeriesReview(review, user) };
        }

        public THashSet<UserSingleReview> getSingleReviews(string sessionId, THashSet<int> ids)
        {
            var viewer = Viewer(sessionId);
            return new THashSet<UserSingleReview>((ids ?? new THashSet<int>())
                .Where(id => store.Reviews.TryGetValue(id, out var r) && r.SingleId.HasValue)
                .Select(id => ToSingleReview(store.Reviews[id], viewer)));
        }

        public THashSet<UserSeriesReview> getSeriesReviews(string sessionId, THashSet<int> ids)
        {
            var viewer = Viewer(sessionId);
            return new THashSet<UserSeriesReview>((ids ?? new THashSet<int>())
                .Where(id => store.Reviews.TryGetValue(id, out var r) && !r.SingleId.HasValue)
                .Select(id => ToSeriesReview(store.Reviews[id], viewer)));
        }

        #endregion

        #region Page comments

        private PageComment ToPageComment(PageCommentRecord comment, UserRecord viewer)
        {
            var result = new PageComment(comment.Id, comment.SingleId, comment.SeriesId, comment.Page,
                ToUserProfile(store.Users[comment.UserId]), comment.Text, Store.Moment(comment.CreatedAt), comment.ViewedBy.Contains(viewer.Id));
            var badge = comment.BadgeId > 0 ? ToBadge(comment.BadgeId) : null;
            if (badge != null) result.Badge = badge;
            return result;
        }

        /// <summary>The comments on the given pages of a single (all its pages when none are given).</summary>
        public THashSet<PageComment> getPageComments(string sessionId, int userId, int localizedSingleId, THashSet<int> pageNumbers)
        {
            var user = RequireUser(sessionId, userId);
            FindSingle(localizedSingleId);
            var pages = pageNumbers ?? new THashSet<int>();
            return new THashSet<PageComment>(store.PageComments.Values
                .Where(c => c.SingleId == localizedSingleId && (pages.Count == 0 || pages.Contains(c.Page)))
                .Select(c => ToPageComment(c, user)));
        }

        public THashSet<PageComment> getPageCommentsByIds(string sessionId, int userId, THashSet<int> ids)
        {
            var user = RequireUser(sessionId, userId);
            return new THashSet<PageComment>((ids ?? new THashSet<int>())
                .Where(store.PageComments.ContainsKey).Select(id => ToPageComment(store.PageComments[id], user)));
        }

        public LeavePageCommentResponse leavePageComment(string sessionId, int userId, LeavePageCommentRequest request)
        {
            var user = RequireUser(sessionId, userId);
            var single = FindSingle(request.LocalizedSingleId);
            if (request.LocalizedSeriesId != single.SeriesId)
                throw Fail(Error.INVALID_REQUEST, $"Single {single.Id} is not in series {request.LocalizedSeriesId}");
            if (request.PageNumber < 1 || request.PageNumber > single.Pages.Count || string.IsNullOrWhiteSpace(request.Text) || request.Text.Length > 2000)
                return new LeavePageCommentResponse { Success = false };
            var badge = CheckBadge(user, request.__isset.badgeId ? request.BadgeId : -1);
            var comment = store.AddPageComment(user, single.SeriesId, single.Id, request.PageNumber, request.Text, badge, Now);
            return new LeavePageCommentResponse { Success = true, Comment = ToPageComment(comment, user) };
        }

        public MarkViewedPageCommentsResponse markViewedPageComments(string sessionId, int userId, MarkViewedPageCommentsRequest request)
        {
            var user = RequireUser(sessionId, userId);
            foreach (var id in request.CommentIds ?? new THashSet<int>())
                if (store.PageComments.TryGetValue(id, out var comment))
                    comment.ViewedBy.Add(user.Id);
            return new MarkViewedPageCommentsResponse { Success = true };
        }

        #endregion

        #region News and news comments

        private NewsData FindNews(int newsId) =>
            store.News.TryGetValue(newsId, out var news) ? news : throw Fail(Error.NOT_FOUND, $"No news {newsId}");

        private News ToNews(NewsData news, UserRecord viewer)
        {
            var likes = store.NewsLikes[news.Id];
            var result = new News
            {
                Id = news.Id,
                Title = news.Title ?? "",
                Text = news.Text ?? "",
                Date = Store.Moment(news.Date),
                ImageUrls = news.Images.Select(store.Image).ToList(),
                CommentsCount = store.NewsComments.Values.Count(c => c.NewsId == news.Id),
                LikeCount = likes.Count,
                LikedByCurrentUser = viewer != null && likes.Contains(viewer.Id),
            };
            if (!string.IsNullOrEmpty(news.Cover)) result.CoverImageUrl = store.Image(news.Cover);
            return result;
        }

        private UserNewsComment ToNewsComment(NewsCommentRecord comment, UserRecord viewer)
        {
            var result = new UserNewsComment
            {
                Id = comment.Id,
                Author = ToUserProfile(store.Users[comment.UserId]),
                Text = comment.Text,
                CreatedAt = Store.Moment(comment.CreatedAt),
                LikeCount = comment.Likes.Count,
                LikedByCurrentUser = viewer != null && comment.Likes.Contains(viewer.Id),
            };
            var badge = comment.BadgeId > 0 ? ToBadge(comment.BadgeId) : null;
            if (badge != null) result.Badge = badge;
            return result;
        }

        public List<News> listNews(string sessionId, int offset, int limit)
        {
            var viewer = Viewer(sessionId);
            return Page(store.News.Values.OrderByDescending(n => n.Date).ThenByDescending(n => n.Id), offset, limit)
                .Select(n => ToNews(n, viewer)).ToList();
        }

        public THashSet<News> getNews(string sessionId, THashSet<int> ids)
        {
            var viewer = Viewer(sessionId);
            return new THashSet<News>((ids ?? new THashSet<int>()).Where(store.News.ContainsKey).Select(id => ToNews(store.News[id], viewer)));
        }

        public LikeNewsResponse likeNews(string sessionId, int userId, int newsId)
        {
            var user = RequireUser(sessionId, userId);
            var news = FindNews(newsId);
            store.NewsLikes[news.Id].Add(user.Id);
            return new LikeNewsResponse { News = ToNews(news, user) };
        }

        public LikeNewsResponse unlikeNews(string sessionId, int userId, int newsId)
        {
            var user = RequireUser(sessionId, userId);
            var news = FindNews(newsId);
            store.NewsLikes[news.Id].Remove(user.Id);
            return new LikeNewsResponse { News = ToNews(news, user) };
        }

        public ListNewsCommentsResponse listNewsComments(string sessionId, int newsId, int offset, int limit, NewsCommentsSortingType sortingType)
        {
            FindNews(newsId);
            var viewer = Viewer(sessionId);
            var comments = store.NewsComments.Values.Where(c => c.NewsId == newsId);
            comments = sortingType == NewsCommentsSortingType.MOST_POPULAR
                ? comments.OrderByDescending(c => c.Likes.Count).ThenByDescending(c => c.CreatedAt).ThenByDescending(c => c.Id)
                : comments.OrderByDescending(c => c.CreatedAt).ThenByDescending(c => c.Id);
            return new ListNewsCommentsResponse { Comments = Page(comments, offset, limit).Select(c => ToNewsComment(c, viewer)).ToList() };
        }

        public THashSet<UserNewsComment> getNewsComments(string sessionId, THashSet<int> ids)
        {
            var viewer = Viewer(sessionId);
            return new THashSet<UserNewsComment>((ids ?? new THashSet<int>())
                .Where(store.NewsComments.ContainsKey).Select(id => ToNewsComment(store.NewsComments[id], viewer)));
        }

        public LeaveNewsCommentResponse leaveNewsComment(string sessionId, int userId, int newsId, string text, int badgeId)
        {
            var user = RequireUser(sessionId, userId);
            var news = FindNews(newsId);
            if (string.IsNullOrWhiteSpace(text) || text.Length > 2000)
                return new LeaveNewsCommentResponse { Success = false, CommentsCount = store.NewsComments.Values.Count(c => c.NewsId == news.Id) };
            store.AddNewsComment(user, news.Id, text, CheckBadge(user, badgeId), Now);
            return new LeaveNewsCommentResponse { Success = true, CommentsCount = store.NewsComments.Values.Count(c => c.NewsId == news.Id) };
        }

        private NewsCommentRecord FindNewsComment(int id) =>
            store.NewsComments.TryGetValue(id, out var comment) ? comment : throw Fail(Error.NOT_FOUND, $"No news comment {id}");

        public LikeNewsCommentResponse likeNewsComment(string sessionId, int userId, int newsCommentId)
        {
            var user = RequireUser(sessionId, userId);
            var comment = FindNewsComment(newsCommentId);
            comment.Likes.Add(user.Id);
            return new LikeNewsCommentResponse { Comment = ToNewsComment(comment, user) };
        }

        public LikeNewsCommentResponse unlikeNewsComment(string sessionId, int userId, int newsCommentId)
        {
            var user = RequireUser(sessionId, userId);
            var comment = FindNewsComment(newsCommentId);
            comment.Likes.Remove(user.Id);
            return new LikeNewsCommentResponse { Comment = ToNewsComment(comment, user) };
        }

        #endregion

        #region Feed, leaderboard, achievements

        /// <summary>What the user's friends did, newest first; a guest, who has no friends, gets an
        /// empty feed (the app asks for it on every start, signed in or not).</summary>
        public GetUserFeedResponse getUserFeed(string sessionId, int userId, int count)
        {
            if (RequireSession(sessionId).UserId == null)
                return new GetUserFeedResponse { Actions = new List<FriendAction>() };
            var user = RequireUser(sessionId, userId);
            var friends = store.FriendsOf(user.Id);
            return new GetUserFeedResponse
            {
                Actions = store.Feed.Where(a => friends.Contains(a.UserId))
                    .OrderByDescending(a => a.OccurredAt).ThenByDescending(a => a.Id)
                    .Take(count <= 0 ? 20 : Math.Min(count, 100))
                    .Select(ToFriendAction).ToList(),
            };
        }

        private FriendAction ToFriendAction(FeedRecord action)
        {
            var friend = store.Users[action.UserId];
            var name = friend.Nickname ?? "A reader";
            var result = new FriendAction
            {
                Id = action.Id,
                Type = action.Type,
                Friend = ToUserProfile(friend),
                OccurredAt = Store.Moment(action.OccurredAt),
                MessageEn = $"{name} {action.MessageEn}",
                MessageRu = $"{name} {action.MessageRu}",
                ObjectId = action.ObjectId,
                ResultType = action.ResultType,
                ResultId = action.ResultId,
            };
            if (action.ObjectType.HasValue) result.ObjectType = action.ObjectType.Value;
            return result;
        }

        /// <summary>Everyone with a nickname, by score: the top twenty, and the caller's own place below them.</summary>
        public List<LeaderboardItem> getLeaderboard(string sessionId, int userId)
        {
            var viewer = Viewer(sessionId);
            var ranked = store.Users.Values.Where(u => !string.IsNullOrEmpty(u.Nickname))
                .OrderByDescending(u => u.Score).ThenBy(u => u.Id)
                .Select((u, i) => new LeaderboardItem { Position = i + 1, Score = u.Score, User = ToUserProfile(u) })
                .ToList();
            var result = ranked.Take(20).ToList();
            var own = viewer == null ? null : ranked.FirstOrDefault(item => item.User.Id == viewer.Id);
            if (own != null && own.Position > 20)
                result.Add(own);
            return result;
        }

        private Achievement ToAchievement(AchievementData achievement, UserRecord user) => new Achievement
        {
            Id = achievement.Id,
            RewardType = achievement.Reward,
            TitleEn = achievement.TitleEn ?? "",
            TitleRu = achievement.TitleRu ?? "",
            SubTitleEn = achievement.SubTitleEn ?? "",
            SubTitleRu = achievement.SubTitleRu ?? "",
            DescriptionEn = achievement.DescriptionEn ?? "",
            DescriptionRu = achievement.DescriptionRu ?? "",
            SmallImageUrl = store.AchievementImage(achievement.Id, "icon"),
            LargeImageUrl = store.AchievementImage(achievement.Id, "large"),
            LargeLockedImageUrl = store.AchievementImage(achievement.Id, "locked"),
            CurrentProgress = store.Progress(user, achievement),
            MaxProgress = achievement.Max,
            IsUnlocked = user.Achievements.Contains(achievement.Id),
        };

        /// <summary>Any user's achievements with their progress (the app also shows other users').</summary>
        public THashSet<Achievement> getAvailableAchievements(string sessionId, int userId)
        {
            var user = FindUser(userId);
            return new THashSet<Achievement>(store.Catalog.Achievements.Select(a => ToAchievement(a, user)));
        }

        public THashSet<Achievement> getNotViewedAchievements(string sessionId, int userId)
        {
            var user = RequireUser(sessionId, userId);
            return new THashSet<Achievement>(store.Catalog.Achievements
                .Where(a => user.Achievements.Contains(a.Id) && !user.ViewedAchievements.Contains(a.Id))
                .Select(a => ToAchievement(a, user)));
        }

        public void markAchievementAsViewed(string sessionId, int userId, int achievementId)
        {
            var user = RequireUser(sessionId, userId);
            if (!user.Achievements.Contains(achievementId))
                throw Fail(Error.NOT_FOUND, $"Achievement {achievementId} is not unlocked");
            user.ViewedAchievements.Add(achievementId);
        }

        #endregion

        #region Friends

        private FriendshipRequest ToFriendshipRequest(FriendRequestRecord request, UserRecord viewer)
        {
            var other = store.Users[request.From == viewer.Id ? request.To : request.From];
            return new FriendshipRequest
            {
                Id = request.Id,
                RequesterPlayerId = request.From,
                TargetPlayerId = request.To,
                Status = request.Status,
                Friend = new Friend { Friend_ = ToUserProfile(other), IsFriend = request.Status == FriendshipRequestStatus.Accepted, SourceType = FrienshipSourceType.Internal },
            };
        }

        /// <summary>Friendships made here are accepted requests, so they all come as Requets (open and
        /// accepted ones); Friends would hold friends brought from a social network, which this server
        /// has none of. Notifications are the ones not yet viewed.</summary>
        public GetAllFriendsResponse getAllFriends(string sessionId, int userId)
        {
            var user = RequireUser(sessionId, userId);
            return new GetAllFriendsResponse
            {
                Friends = new List<Friend>(),
                Requets = store.FriendRequests.Values
                    .Where(r => (r.From == user.Id || r.To == user.Id)
                                && (r.Status == FriendshipRequestStatus.OPEN || r.Status == FriendshipRequestStatus.Accepted))
                    .OrderBy(r => r.Id)
                    .Select(r => ToFriendshipRequest(r, user)).ToList(),
                Notifications = store.FriendNotifications.Values.Where(n => n.UserId == user.Id && !n.Viewed)
                    .Select(n => new FriendshipNotification { Id = n.Id, Type = n.Type, ObjectId = n.ObjectId }).ToList(),
            };
        }

        public FriendshipRequest sendFriendshipRequest(string sessionId, int userId, int friendId)
        {
            var user = RequireUser(sessionId, userId);
            var friend = FindUser(friendId);
            if (friend == user)
                throw Fail(Error.INVALID_REQUEST, "One can't befriend oneself");
            var existing = store.RequestBetween(user.Id, friend.Id, FriendshipRequestStatus.OPEN, FriendshipRequestStatus.Accepted);
            if (existing != null && existing.Status == FriendshipRequestStatus.OPEN && existing.To == user.Id)
            {
                // Both asked: the other's open request is taken as accepted.
                Accept(existing);
                return ToFriendshipRequest(existing, user);
            }
            if (existing != null)
                return ToFriendshipRequest(existing, user);
            var request = new FriendRequestRecord { Id = store.NextId(), From = user.Id, To = friend.Id, Status = FriendshipRequestStatus.OPEN, CreatedAt = Now };
            store.FriendRequests.Add(request.Id, request);
            store.Notify(friend.Id, FriendshipNotificationType.AddedBy, user.Id);
            return ToFriendshipRequest(request, user);
        }

        private void Accept(FriendRequestRecord request)
        {
            request.Status = FriendshipRequestStatus.Accepted;
            store.Notify(request.From, FriendshipNotificationType.Confirmation, request.Id);
            store.Count(store.Users[request.From], "friend", Store.PointsFriend);
            store.Count(store.Users[request.To], "friend", Store.PointsFriend);
        }

        private FriendRequestRecord OpenRequest(int requestId, Func<FriendRequestRecord, bool> mine) =>
            store.FriendRequests.TryGetValue(requestId, out var request) && mine(request) && request.Status == FriendshipRequestStatus.OPEN
                ? request : throw Fail(Error.NOT_FOUND, $"No open friendship request {requestId} for the user");

        public void cancelFriendshipRequest(string sessionId, int userId, int requestId)
        {
            var user = RequireUser(sessionId, userId);
            OpenRequest(requestId, r => r.From == user.Id).Status = FriendshipRequestStatus.Canceled;
        }

        public void acceptFriendshipRequest(string sessionId, int userId, int requestId)
        {
            var user = RequireUser(sessionId, userId);
            Accept(OpenRequest(requestId, r => r.To == user.Id));
        }

        public void rejectFriendshipRequest(string sessionId, int userId, int requestId)
        {
            var user = RequireUser(sessionId, userId);
            OpenRequest(requestId, r => r.To == user.Id).Status = FriendshipRequestStatus.Rejected;
        }

        public void removeFriend(string sessionId, int userId, int friendId)
        {
            var user = RequireUser(sessionId, userId);
            var friendship = store.RequestBetween(user.Id, friendId, FriendshipRequestStatus.Accepted)
                             ?? throw Fail(Error.NOT_FOUND, $"User {friendId} is not a friend");
            friendship.Status = FriendshipRequestStatus.Canceled;
        }

        public void markFriendshipNotificationAsViewed(string sessionId, int userId, List<int> notificationIds)
        {
            var user = RequireUser(sessionId, userId);
            foreach (var id in notificationIds ?? new List<int>())
                if (store.FriendNotifications.TryGetValue(id, out var notification) && notification.UserId == user.Id)
                    notification.Viewed = true;
        }

        #endregion

        #region Support

        private static SupportMessage ToSupportMessage(SupportRecord message) => new SupportMessage
        {
            Id = message.Id, Text = message.Text, SentAt = Store.Moment(message.SentAt), Income = message.Income, IsViewed = message.Viewed,
        };

        public List<SupportMessage> getSupportMessages(string sessionId, int userId)
        {
            var user = RequireUser(sessionId, userId);
            return store.Support.Values.Where(m => m.UserId == user.Id).OrderBy(m => m.SentAt).ThenBy(m => m.Id).Select(ToSupportMessage).ToList();
        }

        public void markViewedSupportMessages(string sessionId, int userId, THashSet<int> ids)
        {
            var user = RequireUser(sessionId, userId);
            foreach (var id in ids ?? new THashSet<int>())
                if (store.Support.TryGetValue(id, out var message) && message.UserId == user.Id && message.Income)
                    message.Viewed = true;
        }

        /// <summary>Support answers each message at once, so the app has a new reply to show.</summary>
        public SupportMessage sendSupportMessage(string sessionId, int userId, SendSupportMessageRequest request)
        {
            var user = RequireUser(sessionId, userId);
            var text = request.Text?.Trim();
            if (string.IsNullOrEmpty(text))
                throw Fail(Error.INVALID_REQUEST, "The message is empty");
            var now = Now;
            var message = new SupportRecord { Id = store.NextId(), UserId = user.Id, Text = text, SentAt = now, Income = false, Viewed = true };
            store.Support.Add(message.Id, message);
            var quote = text.Length > 60 ? text.Substring(0, 60) + "…" : text;
            var reply = new SupportRecord
            {
                Id = store.NextId(), UserId = user.Id, SentAt = now.AddSeconds(1), Income = true, Viewed = false,
                Text = $"Hello{(user.Nickname == null ? "" : ", " + user.Nickname)}! Thank you for writing to EvdaLor support. " +
                       $"We have your message \"{quote}\" (#{message.Id}) and will look into it.",
            };
            store.Support.Add(reply.Id, reply);
            return ToSupportMessage(message);
        }

        #endregion
    }
}
