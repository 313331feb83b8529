// Stands in for the EvdaLor backend: the in-memory store. It loads the catalogue from catalog.json,
// keeps every account, session, purchase, review, comment, friendship and message made while the
// server runs, and holds the rules that tie them together (score, levels, achievements, the feed).
// One instance per server; the caller serialises access (BackendServer holds a lock around it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EvdaLor.API;

namespace EvdaLor.Server
{
    public class UserRecord
    {
        public int Id;
        /// <summary>Made by registerAnonymous: no email and no social account yet.</summary>
        public bool Anonymous;
        public string Email;
        public string PasswordSalt;
        public string PasswordHash;
        public string Nickname;
        public string FirstName;
        public string LastName;
        public string City;
        public Sex? Sex;
        public DateTime? BirthDate;
        public DateTime CreatedAt;
        public readonly Dictionary<SocialNetwork, string> Social = new Dictionary<SocialNetwork, string>();
        public byte[] Avatar;
        public int AvatarVersion;
        /// <summary>The avatar is the one of the user's social account (AvatarSource.SERVER).</summary>
        public bool SocialAvatar;
        public int Score;
        public int BadgeId;
        public int SkinId;
        public readonly HashSet<int> RewardBadges = new HashSet<int>();
        public readonly Dictionary<int, LibraryRecord> Library = new Dictionary<int, LibraryRecord>();
        public readonly HashSet<int> Bundles = new HashSet<int>();
        /// <summary>Series id -> end of the paid month.</summary>
        public readonly Dictionary<int, (DateTime From, DateTime To)> Subscriptions = new Dictionary<int, (DateTime, DateTime)>();
        public readonly HashSet<int> FoundHiddenObjects = new HashSet<int>();
        public bool Newsletter;
        public readonly Dictionary<int, bool> SeriesNotifications = new Dictionary<int, bool>();
        public readonly Dictionary<string, int> Counters = new Dictionary<string, int>();
        public readonly HashSet<int> Achievements = new HashSet<int>();
        public readonly HashSet<int> ViewedAchievements = new HashSet<int>();
        public string GameCode;
        public string PushToken;
        public bool PushEnabled;
    }

    public class LibraryRecord
    {
        public int SingleId;
        public DateTime PurchasedAt;
        public ReadingStatus Status = ReadingStatus.NeverOpened;
        public int CurrentPage = 1;
        public int CurrentFrame = 1;
        public int LastReadPage;
        public ReadingMode Mode = ReadingMode.Frame;
        public DateTime? LastOpenAt;
        public DateTime TouchedAt;
    }

    public enum Revocation { None, Replaced, PasswordChanged, Detached }

    public class TokenRecord
    {
        public string Token;
        public int UserId;
        public string DeviceId;
        public DateTime IssuedAt;
        public Revocation Revoked;
    }

    public class SessionRecord
    {
        public string Id;
        /// <summary>Null for a guest (anonymous sayHello).</summary>
        public int? UserId;
        public string Token;
        public string DeviceId;
        public string PushToken;
        public bool PushEnabled;
    }

    public class RecoveryRecord
    {
        public int Id;
        public int UserId;
        public string Code;
        public DateTime ExpiresAt;
        public bool Used;
    }

    public enum PurchaseKind { Single, Bundle, Subscription, InApp }

    public class TransactionRecord
    {
        public string Id;
        public int UserId;
        public int PriceCategoryId;
        public PurchaseKind Kind;
        public List<int> Singles = new List<int>();
        public int BundleId;
        public int SeriesId;
        public PaymantTransactionStatus Status = PaymantTransactionStatus.Open;
        public string ReceiptToken;
    }

    public class ReviewRecord
    {
        public int Id;
        public int UserId;
        public int SeriesId;
        public int? SingleId;
        public int Stars;
        public string Text;
        public int BadgeId;
        public DateTime CreatedAt;
        public readonly HashSet<int> Likes = new HashSet<int>();
    }

    public class NewsCommentRecord
    {
        public int Id;
        public int NewsId;
        public int UserId;
        public string Text;
        public int BadgeId;
        public DateTime CreatedAt;
        public readonly HashSet<int> Likes = new HashSet<int>();
    }

    public class PageCommentRecord
    {
        public int Id;
        public int SeriesId;
        public int SingleId;
        public int Page;
        public int UserId;
        public string Text;
        public int BadgeId;
        public DateTime CreatedAt;
        public readonly HashSet<int> ViewedBy = new HashSet<int>();
    }

    public class FriendRequestRecord
    {
        public int Id;
        public int From;
        public int To;
        public FriendshipRequestStatus Status;
        public DateTime CreatedAt;
    }

    public class FriendNotificationRecord
    {
        public int Id;
        public int UserId;
        public FriendshipNotificationType Type;
        public int ObjectId;
        public bool Viewed;
    }

    public class FeedRecord
    {
        public int Id;
        public int UserId;
        public FriendActionType Type;
        public FriendActionObjectType? ObjectType;
        public int ObjectId;
        public FriendActionResultType ResultType;
        public int ResultId;
        public DateTime OccurredAt;
        /// <summary>What the user did, without the user's name (the feed puts the current nickname before it).</summary>
        public string MessageEn;
        public string MessageRu;
    }

    public class SupportRecord
    {
        public int Id;
        public int UserId;
        public string Text;
        public DateTime SentAt;
        /// <summary>Written by support to the user.</summary>
        public bool Income;
        public bool Viewed;
    }

    public class MailRecord
    {
        public string To;
        public string Subject;
        public string Body;
    }

    public class Store
    {
        public const int ApiVersion = 2;
        public const int MaxDevices = 3;
        public const int PointsPurchase = 50, PointsReview = 20, PointsComment = 5, PointsHiddenObject = 30, PointsFriend = 10;

        public readonly Catalog Catalog;
        public readonly Dictionary<int, SeriesData> Series = new Dictionary<int, SeriesData>();
        public readonly Dictionary<int, SingleData> Singles = new Dictionary<int, SingleData>();
        public readonly Dictionary<int, HiddenObjectData> HiddenObjects = new Dictionary<int, HiddenObjectData>();
        public readonly Dictionary<int, PriceData> Prices;
        public readonly Dictionary<int, BundleData> Bundles;
        public readonly Dictionary<int, NewsData> News;
        public readonly Dictionary<int, HashSet<int>> NewsLikes = new Dictionary<int, HashSet<int>>();

        public readonly Dictionary<int, UserRecord> Users = new Dictionary<int, UserRecord>();
        public readonly Dictionary<string, SessionRecord> Sessions = new Dictionary<string, SessionRecord>();
        public readonly Dictionary<string, TokenRecord> Tokens = new Dictionary<string, TokenRecord>();
        /// <summary>Social network and the network's user id -> the access token the network vouches for.</summary>
        public readonly Dictionary<(SocialNetwork, string), string> SocialTokens = new Dictionary<(SocialNetwork, string), string>();
        public readonly Dictionary<int, RecoveryRecord> Recoveries = new Dictionary<int, RecoveryRecord>();
        public readonly Dictionary<string, TransactionRecord> Transactions = new Dictionary<string, TransactionRecord>();
        public readonly Dictionary<int, ReviewRecord> Reviews = new Dictionary<int, ReviewRecord>();
        public readonly Dictionary<int, NewsCommentRecord> NewsComments = new Dictionary<int, NewsCommentRecord>();
        public readonly Dictionary<int, PageCommentRecord> PageComments = new Dictionary<int, PageCommentRecord>();
        public readonly Dictionary<int, FriendRequestRecord> FriendRequests = new Dictionary<int, FriendRequestRecord>();
        public readonly Dictionary<int, FriendNotificationRecord> FriendNotifications = new Dictionary<int, FriendNotificationRecord>();
        public readonly List<FeedRecord> Feed = new List<FeedRecord>();
        public readonly Dictionary<int, SupportRecord> Support = new Dictionary<int, SupportRecord>();
        /// <summary>What the server "mailed" (also printed to standard output).</summary>
        public readonly List<MailRecord> Outbox = new List<MailRecord>();
        /// <summary>Every public image path the data names; /images/public serves only these.</summary>
        public readonly HashSet<string> PublicImages = new HashSet<string>();

        private int nextId = 1000;
        private readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        public Store(Catalog catalog)
        {
            Catalog = catalog;
            foreach (var series in catalog.Series)
            {
                Series.Add(series.Id, series);
                foreach (var single in series.Singles)
                {
                    single.SeriesId = series.Id;
                    Singles.Add(single.Id, single);
                    foreach (var hidden in single.HiddenObjects)
                        HiddenObjects.Add(hidden.Id, hidden);
                }
            }
            Prices = catalog.PriceCategories.ToDictionary(p => p.Id);
            Bundles = catalog.Bundles.ToDictionary(b => b.Id);
            News = catalog.News.ToDictionary(n => n.Id);
            foreach (var news in catalog.News)
                NewsLikes[news.Id] = new HashSet<int>();
            NameImages();
            Seed();
        }

        public int NextId() => ++nextId;

        public string NewToken()
        {
            var bytes = new byte[16];
            random.GetBytes(bytes);
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        public string NewCode()
        {
            var bytes = new byte[4];
            random.GetBytes(bytes);
            return (BitConverter.ToUInt32(bytes, 0) % 1000000).ToString("D6");
        }

        public void Mail(string to, string subject, string body)
        {
            Outbox.Add(new MailRecord { To = to, Subject = subject, Body = body });
            Console.WriteLine($"[mail] to {to}: {subject}: {body}");
        }

        #region Seeding

        /// <summary>The catalogue's users, friendships, reviews and comments go through the same rules as live calls.</summary>
        private void Seed()
        {
            var at = DateTime.UtcNow.AddDays(-30);
            foreach (var data in Catalog.Users)
            {
                var user = NewUser(at, data.Id);
                user.Email = data.Email;
                if (data.Password != null)
                    SetPassword(user, data.Password);
                user.Nickname = data.Nickname;
                user.FirstName = data.FirstName;
                user.LastName = data.LastName;
                user.City = data.City;
                user.BirthDate = ParseDay(data.BirthDate);
                foreach (var social in data.Social)
                {
                    user.Social[social.Network] = social.Id;
                    SocialTokens[(social.Network, social.Id)] = social.Token;
                }
                foreach (var singleId in data.Owns)
                    AddToLibrary(user, singleId, at);
                foreach (var subscription in data.Subscriptions)
                    user.Subscriptions[subscription.SeriesId] = (DateTime.UtcNow.AddDays(subscription.DaysLeft).AddMonths(-1), DateTime.UtcNow.AddDays(subscription.DaysLeft));
                nextId = Math.Max(nextId, data.Id);
            }
            foreach (var pair in Catalog.Friendships)
            {
                var request = new FriendRequestRecord { Id = NextId(), From = pair[0], To = pair[1], Status = FriendshipRequestStatus.Accepted, CreatedAt = at };
                FriendRequests.Add(request.Id, request);
                Count(Users[pair[0]], "friend", PointsFriend);
                Count(Users[pair[1]], "friend", PointsFriend);
            }
            foreach (var review in Catalog.Reviews)
                SaveReview(Users[review.User], review.SeriesId, review.SingleId, review.Stars, review.Text, -1, review.At);
            foreach (var comment in Catalog.NewsComments)
                AddNewsComment(Users[comment.User], comment.NewsId, comment.Text, -1, comment.At);
            foreach (var comment in Catalog.PageComments)
                AddPageComment(Users[comment.User], Singles[comment.SingleId].SeriesId, comment.SingleId, comment.Page, comment.Text, -1, comment.At);
            // What the seeded users did before the server started counts as seen.
            foreach (var user in Users.Values)
                user.ViewedAchievements.UnionWith(user.Achievements);
        }

        #endregion

        #region Accounts

        public UserRecord NewUser(DateTime now, int id = 0)
        {
            var user = new UserRecord
            {
                Id = id > 0 ? id : NextId(),
                CreatedAt = now,
                BadgeId = DefaultBadges().Select(b => b.Id).FirstOrDefault(),
                SkinId = Catalog.Skins.OrderBy(s => s.RequiredLevel).ThenBy(s => s.Id).Select(s => s.Id).FirstOrDefault(),
            };
            Users.Add(user.Id, user);
            return user;
        }

        public UserRecord FindByEmail(string email) =>
            email == null ? null : Users.Values.FirstOrDefault(u => string.Equals(u.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));

        public UserRecord FindBySocial(SocialNetwork network, string id) =>
            Users.Values.FirstOrDefault(u => u.Social.TryGetValue(network, out var linked) && linked == id);

        public void SetPassword(UserRecord user, string password)
        {
            var salt = new byte[8];
            random.GetBytes(salt);
            user.PasswordSalt = Convert.ToHexString(salt);
            user.PasswordHash = Hash(user.PasswordSalt, password);
        }

        public bool CheckPassword(UserRecord user, string password) =>
            user.PasswordHash != null && password != null && user.PasswordHash == Hash(user.PasswordSalt, password);

        private static string Hash(string salt, string password) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(salt + ":" + password)));

        /// <summary>A new access token for the user on a device. Signed in on more than MaxDevices
        /// devices, the device signed in longest ago loses its tokens (ACCESS_TOKEN_REPLACED).</summary>
        public TokenRecord IssueToken(UserRecord user, string deviceId, DateTime now)
        {
            var otherDevices = Tokens.Values
                .Where(t => t.UserId == user.Id && t.Revoked == Revocation.None && t.DeviceId != deviceId)
                .GroupBy(t => t.DeviceId)
                .OrderBy(g => g.Max(t => t.IssuedAt))
                .ToList();
            for (var i = 0; i <= otherDevices.Count - MaxDevices; i++)
                foreach (var token in otherDevices[i])
                    token.Revoked = Revocation.Replaced;
            var issued = new TokenRecord { Token = NewToken(), UserId = user.Id, DeviceId = deviceId, IssuedAt = now };
            Tokens.Add(issued.Token, issued);
            return issued;
        }

        public SessionRecord OpenSession(UserRecord user, TokenRecord token, string deviceId)
        {
            var session = new SessionRecord { Id = NewToken(), UserId = user?.Id, Token = token?.Token, DeviceId = deviceId };
            Sessions.Add(session.Id, session);
            return session;
        }

        public void RevokeTokens(UserRecord user, Revocation reason, string except = null)
        {
            foreach (var token in Tokens.Values.Where(t => t.UserId == user.Id && t.Token != except && t.Revoked == Revocation.None))
                token.Revoked = reason;
        }

        /// <summary>The club website's unlinking of a device: its tokens stop working (DEVICE_HAS_BEEN_DETACHED).</summary>
        public void DetachDevice(UserRecord user, string deviceId)
        {
            foreach (var token in Tokens.Values.Where(t => t.UserId == user.Id && t.DeviceId == deviceId && t.Revoked == Revocation.None))
                token.Revoked = Revocation.Detached;
        }

        public static bool IsValidEmail(string email) =>
            !string.IsNullOrWhiteSpace(email) && System.Text.RegularExpressions.Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsValidPassword(string password) =>
            !string.IsNullOrWhiteSpace(password) && password.Length >= 6 && password.Length <= 32;

        #endregion

        #region Score, levels, badges, skins, achievements

        public LevelData LevelOf(int score) =>
            Catalog.Levels.Where(l => l.RequiredScore <= score).OrderByDescending(l => l.RequiredScore).FirstOrDefault()
            ?? Catalog.Levels.OrderBy(l => l.RequiredScore).First();

        public LevelData NextLevelOf(int score) =>
            Catalog.Levels.Where(l => l.RequiredScore > score).OrderBy(l => l.RequiredScore).FirstOrDefault() ?? LevelOf(score);

        public IEnumerable<BadgeData> DefaultBadges() => Catalog.Badges.Where(b => b.IsDefault).OrderBy(b => b.Order);

        public IEnumerable<BadgeData> BadgesOf(UserRecord user) =>
            Catalog.Badges.Where(b => b.IsDefault || user.RewardBadges.Contains(b.Id)).OrderBy(b => b.Order);

        public IEnumerable<SkinData> SkinsOf(UserRecord user)
        {
            var level = LevelOf(user.Score).Level;
            return Catalog.Skins.Where(s => s.RequiredLevel <= level);
        }

        public int Progress(UserRecord user, AchievementData achievement) =>
            Math.Min(achievement.Max, user.Counters.TryGetValue(achievement.Kind, out var count) ? count : 0);

        /// <summary>Counts one more action of a kind, adds its points, and unlocks the achievements it completes.</summary>
        public void Count(UserRecord user, string kind, int points)
        {
            user.Counters[kind] = (user.Counters.TryGetValue(kind, out var count) ? count : 0) + 1;
            user.Score += points;
            foreach (var achievement in Catalog.Achievements.Where(a => a.Kind == kind && !user.Achievements.Contains(a.Id)))
            {
                if (Progress(user, achievement) < achievement.Max)
                    continue;
                user.Achievements.Add(achievement.Id);
                if (achievement.Reward == AchievementRewardType.Badge && achievement.BadgeId.HasValue)
                    user.RewardBadges.Add(achievement.BadgeId.Value);
            }
        }

        #endregion

        #region Library

        public bool Owns(UserRecord user, int singleId) => user.Library.ContainsKey(singleId);

        public void AddToLibrary(UserRecord user, int singleId, DateTime now)
        {
            if (!user.Library.ContainsKey(singleId))
                user.Library.Add(singleId, new LibraryRecord { SingleId = singleId, PurchasedAt = now, TouchedAt = now });
        }

        public IEnumerable<SingleData> SinglesOf(int seriesId) =>
            Series.TryGetValue(seriesId, out var series) ? series.Singles.Where(IsReleased) : Enumerable.Empty<SingleData>();

        public bool IsReleased(SingleData single) => (ParseDay(single.ReleasedAt) ?? DateTime.MinValue) <= DateTime.UtcNow;

        #endregion

        #region Reviews, comments, friends, feed

        public ReviewRecord FindReview(int userId, int seriesId, int? singleId) =>
            Reviews.Values.FirstOrDefault(r => r.UserId == userId && r.SeriesId == seriesId && r.SingleId == singleId);

        /// <summary>Leaves or replaces the user's review of a series or single; the rating and the
        /// item's version change with it.</summary>
        public ReviewRecord SaveReview(UserRecord user, int seriesId, int? singleId, int stars, string text, int badgeId, DateTime now)
        {
            var review = FindReview(user.Id, seriesId, singleId);
            var isNew = review == null;
            if (isNew)
            {
                review = new ReviewRecord { Id = NextId(), UserId = user.Id, SeriesId = seriesId, SingleId = singleId, CreatedAt = now };
                Reviews.Add(review.Id, review);
            }
            review.Stars = stars;
            review.Text = string.IsNullOrWhiteSpace(text) ? null : text.Trim();
            review.BadgeId = badgeId;
            if (singleId.HasValue)
                Singles[singleId.Value].Version++;
            else
                Series[seriesId].Version++;
            if (isNew)
            {
                Count(user, "review", PointsReview);
                if (singleId.HasValue)
                    AddFeed(user, FriendActionType.SingleReview, FriendActionObjectType.Single, singleId.Value, FriendActionResultType.SingleReview, review.Id, now,
                        $"reviewed {Singles[singleId.Value].Title}", $"оставил(а) отзыв о {Singles[singleId.Value].Title}");
                else
                    AddFeed(user, FriendActionType.SeriesReview, FriendActionObjectType.Series, seriesId, FriendActionResultType.SeriesReview, review.Id, now,
                        $"reviewed {Series[seriesId].Title}", $"оставил(а) отзыв о {Series[seriesId].Title}");
            }
            return review;
        }

        /// <summary>The average stars and the number of reviews of a single, or of a series (its own reviews).</summary>
        public (double Rating, int Count) RatingOf(int seriesId, int? singleId)
        {
            var reviews = Reviews.Values.Where(r => singleId.HasValue ? r.SingleId == singleId : r.SeriesId == seriesId && r.SingleId == null).ToList();
            return reviews.Count == 0 ? (0, 0) : (Math.Round(reviews.Average(r => r.Stars), 2), reviews.Count);
        }

        public NewsCommentRecord AddNewsComment(UserRecord user, int newsId, string text, int badgeId, DateTime now)
        {
            var comment = new NewsCommentRecord { Id = NextId(), NewsId = newsId, UserId = user.Id, Text = text.Trim(), BadgeId = badgeId, CreatedAt = now };
            NewsComments.Add(comment.Id, comment);
            Count(user, "comment", PointsComment);
            AddFeed(user, FriendActionType.Comment, FriendActionObjectType.News, newsId, FriendActionResultType.NewsComment, comment.Id, now,
                $"commented on {News[newsId].Title}", $"прокомментировал(а) {News[newsId].Title}");
            return comment;
        }

        public PageCommentRecord AddPageComment(UserRecord user, int seriesId, int singleId, int page, string text, int badgeId, DateTime now)
        {
            var comment = new PageCommentRecord { Id = NextId(), SeriesId = seriesId, SingleId = singleId, Page = page, UserId = user.Id, Text = text.Trim(), BadgeId = badgeId, CreatedAt = now };
            comment.ViewedBy.Add(user.Id);
            PageComments.Add(comment.Id, comment);
            Count(user, "comment", PointsComment);
            AddFeed(user, FriendActionType.Comment, FriendActionObjectType.Single, singleId, FriendActionResultType.PageComment, comment.Id, now,
                $"commented on page {page} of {Singles[singleId].Title}", $"прокомментировал(а) страницу {page} в {Singles[singleId].Title}");
            return comment;
        }

        public void AddFeed(UserRecord user, FriendActionType type, FriendActionObjectType? objectType, int objectId,
            FriendActionResultType resultType, int resultId, DateTime now, string messageEn, string messageRu)
        {
            Feed.Add(new FeedRecord
            {
                Id = NextId(), UserId = user.Id, Type = type, ObjectType = objectType, ObjectId = objectId,
                ResultType = resultType, ResultId = resultId, OccurredAt = now, MessageEn = messageEn, MessageRu = messageRu,
            });
        }

        /// <summary>The ids of the users the user is friends with (an accepted request either way).</summary>
        public HashSet<int> FriendsOf(int userId) => new HashSet<int>(FriendRequests.Values
            .Where(r => r.Status == FriendshipRequestStatus.Accepted && (r.From == userId || r.To == userId))
            .Select(r => r.From == userId ? r.To : r.From));

        public FriendRequestRecord RequestBetween(int a, int b, params FriendshipRequestStatus[] statuses) =>
            FriendRequests.Values.FirstOrDefault(r => ((r.From == a && r.To == b) || (r.From == b && r.To == a)) && statuses.Contains(r.Status));

        public void Notify(int userId, FriendshipNotificationType type, int objectId)
        {
            var notification = new FriendNotificationRecord { Id = NextId(), UserId = userId, Type = type, ObjectId = objectId };
            FriendNotifications.Add(notification.Id, notification);
        }

        #endregion

        #region Dates and images

        /// <summary>Moments go as UTC ISO 8601, which the app's DateTime.TryParse reads in any culture.</summary>
        public static string Moment(DateTime value) => value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);

        /// <summary>Calendar days (birth and release dates) go without a time, so no time zone shifts them.</summary>
        public static string Day(DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        public static DateTime? ParseDay(string value) =>
            DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var day)
                ? day : (DateTime?)null;

        /// <summary>Names a public image: the path is relative to the public images base URL.</summary>
        public string Image(string path)
        {
            PublicImages.Add(path);
            return path;
        }

        public static string PagePath(int singleId, int page) => $"singles/{singleId}/pages/{page}.png";

        public string SeriesCover(int id) => Image($"covers/series-{id}.png");
        public string SeriesSmallCover(int id) => Image($"covers/series-{id}-small.png");
        public string SeriesLogo(int id) => Image($"series/{id}-logo.png");
        public string SingleCover(int id) => Image($"covers/single-{id}.png");
        public string SingleWideCover(int id) => Image($"covers/single-{id}-wide.png");
        public string Preview(int singleId, int page) => Image($"previews/{singleId}/{page}.png");
        public string PreviewThumb(int singleId, int page) => Image($"previews/{singleId}/{page}-thumb.png");
        public string BadgeImage(int id) => Image($"badges/{id}.png");
        public string SkinImage(int id) => Image($"skins/{id}.png");
        public string SkinBackground(int id) => Image($"skins/{id}-bg.png");
        public string AchievementImage(int id, string state) => Image($"achievements/{id}-{state}.png");
        public string HiddenObjectImage(int id) => Image($"hidden/{id}.png");
        public string PriceIcon(int id) => Image($"prices/{id}.png");

        /// <summary>Names every image of the catalogue up front, so a URL the app cached from an
        /// earlier run still loads.</summary>
        private void NameImages()
        {
            foreach (var series in Series.Values)
            {
                SeriesCover(series.Id); SeriesSmallCover(series.Id); SeriesLogo(series.Id);
            }
            foreach (var single in Singles.Values)
            {
                SingleCover(single.Id); SingleWideCover(single.Id);
                for (var page = 1; page <= Math.Min(2, single.Pages.Count); page++)
                {
                    Preview(single.Id, page); PreviewThumb(single.Id, page);
                }
            }
            foreach (var hidden in HiddenObjects.Values) HiddenObjectImage(hidden.Id);
            foreach (var badge in Catalog.Badges) BadgeImage(badge.Id);
            foreach (var skin in Catalog.Skins) { SkinImage(skin.Id); SkinBackground(skin.Id); }
            foreach (var achievement in Catalog.Achievements)
                foreach (var state in new[] { "icon", "large", "locked" })
                    AchievementImage(achievement.Id, state);
            foreach (var price in Prices.Values) PriceIcon(price.Id);
            foreach (var news in News.Values)
            {
                if (!string.IsNullOrEmpty(news.Cover)) Image(news.Cover);
                foreach (var image in news.Images) Image(image);
            }
            foreach (var promotion in Catalog.Promotions) Image(promotion.Image);
        }

        #endregion
    }
}
