// Stands in for the EvdaLor backend: the implementation of ServerApi.Iface over the in-memory
// Store. This part holds the session checks and the conversions to the wire structs; the methods
// themselves are in Api.Accounts.cs, Api.Catalog.cs, Api.Library.cs and Api.Social.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using Thrift.Collections;

namespace EvdaLor.Server
{
    public partial class BackendApi : ServerApi.Iface
    {
        private readonly Store store;

        public BackendApi(Store store)
        {
            this.store = store;
        }

        /// <summary>Absolute base URLs of the images, set by BackendServer once it listens.</summary>
        public string PublicImagesBaseUrl { get; set; } = "";
        public string PrivateImagesBaseUrl { get; set; } = "";

        /// <summary>The X-BC-ACCESS-TOKEN header of the request being served: the session id when a
        /// call's sessionId argument is empty.</summary>
        public string HeaderSession { get; set; }

        private static DateTime Now => DateTime.UtcNow;

        private static APIException Fail(Error error, string message) => new APIException(error, message);

        #region Sessions

        private SessionRecord FindSession(string sessionId)
        {
            var id = string.IsNullOrEmpty(sessionId) ? HeaderSession : sessionId;
            if (string.IsNullOrEmpty(id))
                return null;
            store.Sessions.TryGetValue(id, out var session);
            return session;
        }

        /// <summary>The signed-in user of a session, or null (no session, a guest, or a token since revoked).</summary>
        private UserRecord Viewer(string sessionId)
        {
            var session = FindSession(sessionId);
            if (session?.UserId == null || TokenProblem(session) != null)
                return null;
            return store.Users[session.UserId.Value];
        }

        private SessionRecord RequireSession(string sessionId) =>
            FindSession(sessionId) ?? throw Fail(Error.UNAUTHORISED, "No session: call sayHello first");

        /// <summary>The session's user, who must be the userId the call names.</summary>
        private UserRecord RequireUser(string sessionId, int userId)
        {
            var session = RequireSession(sessionId);
            if (session.UserId == null)
                throw Fail(Error.UNAUTHORISED, "Sign in first");
            var problem = TokenProblem(session);
            if (problem != null)
                throw problem;
            if (session.UserId.Value != userId)
                throw Fail(Error.UNAUTHORISED, $"User {userId} is not the session's user");
            return store.Users[userId];
        }

        private APIException TokenProblem(SessionRecord session)
        {
            if (session.Token == null || !store.Tokens.TryGetValue(session.Token, out var token))
                return session.Token == null ? null : Fail(Error.ACCESS_TOKEN_INVALID, "The access token is no longer valid");
            switch (token.Revoked)
            {
                case Revocation.PasswordChanged:
                    return Fail(Error.PASSWORD_HAS_BEEN_CHANGED, "The password has been changed on another device");
                case Revocation.Replaced:
                    return Fail(Error.ACCESS_TOKEN_INVALID, "Signed in on too many devices");
                case Revocation.Detached:
                    return Fail(Error.DEVICE_HAS_BEEN_DETACHED, "The device has been unlinked from the account");
                default:
                    return null;
            }
        }

        private UserRecord FindUser(int userId) =>
            store.Users.TryGetValue(userId, out var user) ? user : throw Fail(Error.NOT_FOUND, $"No user {userId}");

        private SeriesData FindSeries(int id) =>
            store.Series.TryGetValue(id, out var series) ? series : throw Fail(Error.NOT_FOUND, $"No series {id}");

        private SingleData FindSingle(int id) =>
            store.Singles.TryGetValue(id, out var single) ? single : throw Fail(Error.NOT_FOUND, $"No single {id}");

        /// <summary>A badge chosen for a review or comment: none (zero or less) or one the user owns.</summary>
        private int CheckBadge(UserRecord user, int badgeId)
        {
            if (badgeId <= 0)
                return -1;
            if (!store.BadgesOf(user).Any(b => b.Id == badgeId))
                throw Fail(Error.INVALID_REQUEST, $"Badge {badgeId} is not the user's");
            return badgeId;
        }

        #endregion

        #region Conversions

        private static UserLevel ToLevel(LevelData level) =>
            new UserLevel { Level = level.Level, Title = level.Title, RequiredScore = level.RequiredScore };

        private Badge ToBadge(BadgeData badge) => new Badge
        {
            Id = new Identity { Id = badge.Id, Version = 1 },
            ImageUrl = store.BadgeImage(badge.Id),
            IsDefault = badge.IsDefault,
            Order = badge.Order,
        };

        private Badge ToBadge(int badgeId)
        {
            var badge = store.Catalog.Badges.FirstOrDefault(b => b.Id == badgeId);
            return badge == null ? null : ToBadge(badge);
        }

        private Skin ToSkin(SkinData skin) => new Skin
        {
            Id = new Identity { Id = skin.Id, Version = 1 },
            ImageUrl = store.SkinImage(skin.Id),
            BackgroundImageUrl = store.SkinBackground(skin.Id),
        };

        private bool HasAvatar(UserRecord user) => user.Avatar != null || user.SocialAvatar;

        /// <summary>Avatars go as absolute URLs: the app shows updateAvatar's reply as it is.</summary>
        private string AvatarUrl(UserRecord user, string size) =>
            $"{PublicImagesBaseUrl}avatars/{user.Id}/{size}.png?v={user.AvatarVersion}";

        private UserProfile ToUserProfile(UserRecord user)
        {
            var profile = new UserProfile { Id = user.Id, Level = ToLevel(store.LevelOf(user.Score)) };
            if (user.Nickname != null) profile.Nickname = user.Nickname;
            if (user.FirstName != null) profile.FirstName = user.FirstName;
            if (user.LastName != null) profile.LastName = user.LastName;
            if (HasAvatar(user))
            {
                profile.AvatarOriginalImageUrl = AvatarUrl(user, "original");
                profile.AvatarSmallImageUrl = AvatarUrl(user, "small");
            }
            var badge = ToBadge(user.BadgeId);
            if (badge != null) profile.CurrentBadge = badge;
            var skin = store.Catalog.Skins.FirstOrDefault(s => s.Id == user.SkinId);
            if (skin != null) profile.CurrentSkin = ToSkin(skin);
            return profile;
        }

        /// <summary>String fields are set only when they have a value: a null one must stay unset.</summary>
        private MyProfile ToMyProfile(UserRecord user)
        {
            var profile = new MyProfile
            {
                UserId = user.Id,
                NeedNickname = string.IsNullOrWhiteSpace(user.Nickname),
                NeedBirthdate = !user.BirthDate.HasValue,
                CurrentLevel = ToLevel(store.LevelOf(user.Score)),
                NextLevel = ToLevel(store.NextLevelOf(user.Score)),
                CurrentScore = user.Score,
                CurrentBadgeId = user.BadgeId,
                CurrentSkinId = user.SkinId,
                Badges = new THashSet<Identity>(store.BadgesOf(user).Select(b => new Identity { Id = b.Id, Version = 1 })),
                Skins = new THashSet<Identity>(store.SkinsOf(user).Select(s => new Identity { Id = s.Id, Version = 1 })),
                IsActive = true,
                LoginTypes = new THashSet<LoginType>(LoginTypesOf(user)),
            };
            if (user.Email != null) profile.Email = user.Email;
            if (user.Nickname != null) profile.Nickname = user.Nickname;
            if (user.FirstName != null) profile.FirstName = user.FirstName;
            if (user.LastName != null) profile.LastName = user.LastName;
            if (user.City != null) profile.City = user.City;
            if (user.Sex.HasValue) profile.Sex = user.Sex.Value;
            if (user.BirthDate.HasValue) profile.BirthDate = Store.Day(user.BirthDate.Value);
            if (HasAvatar(user))
            {
                profile.AvatarOriginalImageUrl = AvatarUrl(user, "original");
                profile.AvatarSmallImageUrl = AvatarUrl(user, "small");
            }
            return profile;
        }

        /// <summary>What a guest (anonymous sayHello, no account) sees as its profile: user id 0.</summary>
        private MyProfile GuestProfile() => new MyProfile
        {
            UserId = 0,
            NeedNickname = false,
            NeedBirthdate = false,
            CurrentLevel = ToLevel(store.LevelOf(0)),
            NextLevel = ToLevel(store.NextLevelOf(0)),
            CurrentScore = 0,
            CurrentBadgeId = store.DefaultBadges().Select(b => b.Id).FirstOrDefault(),
            CurrentSkinId = store.Catalog.Skins.OrderBy(s => s.RequiredLevel).Select(s => s.Id).FirstOrDefault(),
            Badges = new THashSet<Identity>(store.DefaultBadges().Select(b => new Identity { Id = b.Id, Version = 1 })),
            Skins = new THashSet<Identity>(),
            IsActive = true,
            LoginTypes = new THashSet<LoginType>(),
        };

        private static IEnumerable<LoginType> LoginTypesOf(UserRecord user)
        {
            if (user.Email != null)
                yield return LoginType.EmailPassword;
            foreach (var network in user.Social.Keys)
                yield return network == SocialNetwork.Belmemex ? LoginType.Belmemex
                    : network == SocialNetwork.Facebook ? LoginType.Facebook : LoginType.Odnoklassniki;
        }

        private RatingDetails ToRating((double Rating, int Count) rating) =>
            new RatingDetails { Rating = rating.Rating, NumberOfReviews = rating.Count };

        private ComicsSeriesDetails ToSeriesDetails(SeriesData series) => new ComicsSeriesDetails
        {
            LocalizedSeriesId = new Identity { Id = series.Id, Version = series.Version },
            SeriesId = series.SeriesId,
            LanguageId = series.LanguageId,
            Title = series.Title ?? "",
            Rating = ToRating(store.RatingOf(series.Id, null)),
            Description = series.Description ?? "",
            FullCoverUrl = store.SeriesCover(series.Id),
            SmallCoverUrl = store.SeriesSmallCover(series.Id),
            LogoUrl = store.SeriesLogo(series.Id),
            NumberOfSingles = store.SinglesOf(series.Id).Count(),
            Owner = new ComicsOwner { Name = series.Owner ?? "", IsBubble = series.OwnBrand },
            IsFake = false,
            IsFinished = series.IsFinished,
            IsVisible = true,
        };

        private ComicsSingleDetails ToSingleDetails(SingleData single)
        {
            var series = store.Series[single.SeriesId];
            var details = new ComicsSingleDetails
            {
                LocalizedSingleId = new Identity { Id = single.Id, Version = single.Version },
                SingleId = single.SingleId,
                LanguageId = series.LanguageId,
                DefaultLocalizedSeriesId = series.Id,
                EpisodeNumbers = new List<SeriesEpisodeNumber>
                {
                    new SeriesEpisodeNumber
                    {
                        Id = single.Id, LocalizedSeriesId = series.Id, EpisodeNumber = single.Episode,
                        HasEpisodeNumber = single.Episode > 0, StoryType = StoryType.Main,
                    },
                },
                Title = single.Title ?? "",
                Rating = ToRating(store.RatingOf(series.Id, single.Id)),
                Description = single.Description ?? "",
                WideCoverUrl = store.SingleWideCover(single.Id),
                CoverUrl = store.SingleCover(single.Id),
                ReleasedAt = single.ReleasedAt ?? "",
                NumberOfPages = single.Pages.Count,
                NumberOfImages = single.Pages.Count,
                IsBook = single.IsBook,
                AgeRating = new AgeRating { Id = AgeId(single.Age), Code = single.Age ?? "" },
                ContentPreviews = Enumerable.Range(1, Math.Min(2, single.Pages.Count))
                    .Select(page => new SingleContentPreview { Number = page, ImageUrl = store.Preview(single.Id, page), ThumbnailImageUrl = store.PreviewThumb(single.Id, page) })
                    .ToList(),
                ContentVersion = 1,
                Authors = new THashSet<ComicsAuthor>(store.Catalog.Authors.Where(a => single.Authors.Contains(a.Id))
                    .Select(a => new ComicsAuthor { Id = a.Id, Name = a.Name ?? "" })),
                RelatedSingles = new THashSet<Identity>(single.Related.Where(store.Singles.ContainsKey)
                    .Select(id => new Identity { Id = id, Version = store.Singles[id].Version })),
                ContentSize = ContentSize(single),
            };
            if (single.PriceCategory.HasValue)
                details.PriceCategoryId = single.PriceCategory.Value;
            return details;
        }

        private static int AgeId(string code) => int.TryParse(new string((code ?? "").TakeWhile(char.IsDigit).ToArray()), out var age) ? age : 0;

        private static int ContentSize(SingleData single)
        {
            var (width, height) = Png.SizeFor(Store.PagePath(single.Id, 1));
            return Png.Blank(width, height).Length * single.Pages.Count;
        }

        #endregion
    }
}
