/*
 * Turns API wire objects into the app's DataModel objects, and turns a few local objects back into
 * API requests. Almost every method is an extension named Convert, so C# picks the overload from
 * the receiver's static type. Larger converters call smaller ones: a search result converts its
 * series, singles and users, and those resolve image paths through NetworkService and parse
 * timestamps through ToDateTime. No state is kept between calls, and each converter builds new
 * objects, except UpdateBy, which writes into the object it is given. Most enum mappings fall back
 * to a default value, but a few throw on values they do not list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Services;
using EvdaLor.ViewModels.Dialogs;
using Thrift.Collections;
using Xamarin.Forms;
using Bundle = EvdaLor.API.Bundle;
using TargetPlatform = Xamarin.Forms.TargetPlatform;

namespace EvdaLor.Utils
{
	public static class RemoteDataConvertExtensions
	{
		/// <summary>
		/// Copies each remote bundle field by field. A null sequence gives an empty list, not null,
		/// so callers can loop over the result without a check. InAppId is taken from the price
		/// category id, and SinglesIds is turned into its own list with ToList.
		/// </summary>
		public static List<DataModel.Bundle> Convert(this IEnumerable<Bundle> bundles)
		{
			var result = new List<DataModel.Bundle>();
			if (bundles == null) {
				return result;
			}
		    foreach (var remote in bundles) {
		        var bundle = new DataModel.Bundle();
		        bundle.Id = remote.Id;
		        bundle.InAppId = remote.PriceCategoryId;
		        bundle.TitleEn = remote.TitleEn;
		        bundle.TitleRu = remote.TitleRu;
		        bundle.DescriptionEn = remote.DescriptionEn;
		        bundle.DescriptionRu = remote.DescriptionRu;
		        bundle.SeriesId = remote.ArchiveLocalizedSeriesId;
		        bundle.Year = remote.ArchiveYear;
		        bundle.SinglesIds = remote.LocalizedSingleIds.ToList();
				result.Add(bundle);
			}
			return result;
		}

		/// <summary>
		/// Any value other than Annual becomes Monthly. The reverse overload below does the same,
		/// so a third value would come back as Monthly after a round trip.
		/// </summary>
		public static DataModel.SubscriptionType Convert(this API.SubscriptionType type)
		{
		    return type == API.SubscriptionType.Annual ? SubscriptionType.Annual : SubscriptionType.Monthly;
		}

		public static API.SubscriptionType Convert(this DataModel.SubscriptionType type)
		{
			return type == DataModel.SubscriptionType.Annual ? API.SubscriptionType.Annual : API.SubscriptionType.Monthly;
		}

		/// <summary>
		/// A null list gives an empty list. Each subscription is created from its series id and its
		/// converted type, then filled in. Timestamps go through ToDateTime, so a missing or
		/// unparseable date becomes DateTime.MinValue.
		/// </summary>
		public static List<DataModel.Subscription> Convert(this List<API.Subscription> remoteList)
		{
			var result = new List<DataModel.Subscription>();
			if (remoteList == null) {
				return result;
			}
			foreach (var remote in remoteList) {
				var subscription = DataModel.Subscription.Create(remote.Identity.LocalizedSeriesId, remote.Identity.Type.Convert());
				subscription.CanSubscribe = remote.IsProlongable;
				subscription.InAppId = remote.PriceCategoryId;
				subscription.IsActive = remote.IsActive;
				subscription.StartDate = remote.ActivatedAt.ToDateTime();
				subscription.ExpirationDate = remote.ExpiresAt.ToDateTime();
				subscription.RenewExpirationDate = remote.ProlongableTo.ToDateTime();
				result.Add(subscription);
			}
			return result;
		}

        /// <summary>
        /// Width and height are the logical size times Scale, truncated by the int cast. For
        /// example, 414 at scale 2.6 gives 1076.4, which is stored as 1076. The platform comes from
        /// GetPlatform, which throws for anything other than iOS and Android, so this converter
        /// throws too.
        /// </summary>
        public static API.DeviceDetails Convert(this DeviceInfo info)
		{
            return new API.DeviceDetails {
                Height = (int)(info.Height * info.Scale),
                Width = (int)(info.Width * info.Scale),
                Plaftorm = GetPlatform(info.OS, General.IsPhone),
				OS = info.OsVersion,
				Model = info.Model,
				Id = info.Id
			};
		}

		public static DataModel.ApiInfo Convert(this API.Settings settings)
		{
			return new DataModel.ApiInfo {
				SharedBaseUrl = settings.PublicImagesBaseUrl,
				ProtectedBaseUrl = settings.PrivateImagesBaseUrl
			};
		}

		/// <summary>
		/// Each nested field is delegated to another overload. The friend goes through the
		/// UserProfile converter, the three enum fields go through the switch converters below, and
		/// the occurrence time goes through ToDateTime.
		/// </summary>
		public static DataModel.FriendAction Convert(this API.FriendAction remote)
		{
            var friendAction = new DataModel.FriendAction {
                Id = remote.Id,
                Date = remote.OccurredAt.ToDateTime(),
                MessageEn = remote.MessageEn,
                MessageRu = remote.MessageRu,
                User = remote.Friend.Convert(),
                ObjectId = remote.ObjectId,
                ResultId = remote.ResultId,
                ResultType = remote.ResultType.Convert(),
                ObjectType = remote.ObjectType.Convert(),
                ActionType = remote.Type.Convert()
            };
		    return friendAction;
		}

		/// <summary>
		/// Both review object kinds collapse into one Review value, so the result no longer tells a
		/// series review from a single review. Any value not listed maps to None.
		/// </summary>
		public static DataModel.FriendActionObject Convert(this API.FriendActionObjectType remote)
		{
			switch (remote) {
				case API.FriendActionObjectType.Single:
					return DataModel.FriendActionObject.Single;
				case API.FriendActionObjectType.Series:
					return DataModel.FriendActionObject.Series;
				case API.FriendActionObjectType.News:
					return DataModel.FriendActionObject.News;
				case API.FriendActionObjectType.SingleReview:
				case API.FriendActionObjectType.SeriesReview:
					return DataModel.FriendActionObject.Review;
				case API.FriendActionObjectType.Comment:
					return DataModel.FriendActionObject.Comment;
				default:
					return DataModel.FriendActionObject.None;
			}
		}

		/// <summary>
		/// The two review result kinds also collapse into Review. NewsComment becomes Comment, User
		/// becomes Profile, and any value not listed becomes None.
		/// </summary>
		public static DataModel.FriendActionResult Convert(this API.FriendActionResultType remote)
		{
			switch (remote) {
				case API.FriendActionResultType.NewsComment:
					return DataModel.FriendActionResult.Comment;
				case API.FriendActionResultType.User:
					return DataModel.FriendActionResult.Profile;
				case API.FriendActionResultType.SeriesReview:
				case API.FriendActionResultType.SingleReview:
					return DataModel.FriendActionResult.Review;
				case API.FriendActionResultType.PageComment:
					return DataModel.FriendActionResult.PageComment;
				default:
					return DataModel.FriendActionResult.None;
			}
		}

		/// <summary>
		/// Login maps to PlayingGame rather than to a login value. Both review kinds map to
		/// Reviewing, and any value not listed maps to Unknown.
		/// </summary>
		public static DataModel.FriendActionType Convert(this API.FriendActionType remote)
		{
			switch (remote) {
				case API.FriendActionType.Registering:
					return DataModel.FriendActionType.Registering;
				case API.FriendActionType.Login:
					return DataModel.FriendActionType.PlayingGame;
				
				case API.FriendActionType.SeriesReview:
				case API.FriendActionType.SingleReview:
					return DataModel.FriendActionType.Reviewing;
				case API.FriendActionType.Comment:
					return DataModel.FriendActionType.Commenting;
				default:
					return DataModel.FriendActionType.Unknown;
			}
		}

		/// <summary>
		/// Avatar URLs fall back to the General defaults when the resolved URL is null. In FullName
		/// a null name part interpolates as empty, so a missing first name leaves a leading space
		/// before the last name. Badge and skin are read with ?., so when either is absent, null is
		/// passed to the resolver. HasBubbleAccount is set to true for every profile converted
		/// here.
		/// </summary>
		public static DataModel.User Convert(this API.UserProfile userProfile)
		{
			var user = new DataModel.User {
				SmallAvatarUrl = NetworkService.GetSharedResourceUrl(userProfile.AvatarSmallImageUrl) ?? General.DefaultAvatarSmall,
				LargeAvatarUrl = NetworkService.GetSharedResourceUrl(userProfile.AvatarOriginalImageUrl) ?? General.DefaultAvatarLarge,
				NickName = userProfile.Nickname,
				FullName = $"{userProfile.FirstName} {userProfile.LastName}",
				HasBubbleAccount = true,
				Id = userProfile.Id,
				Rank = userProfile.Level.Title,
				Level = userProfile.Level.Level,
				Badge = NetworkService.GetSharedResourceUrl(userProfile.CurrentBadge?.ImageUrl),
				Skin = NetworkService.GetSharedResourceUrl(userProfile.CurrentSkin?.ImageUrl),
				Background = NetworkService.GetSharedResourceUrl(userProfile.CurrentSkin?.BackgroundImageUrl)
			};
			return user;
		}

		/// <summary>
		/// The row's user goes through the UserProfile converter, so it gets the same avatar
		/// fallbacks. Score and position are copied unchanged.
		/// </summary>
		public static DataModel.LeaderBoardRow Convert(this API.LeaderboardItem item)
		{
			return new DataModel.LeaderBoardRow {
				User = item.User.Convert(),
				Score = item.Score,
				Position = item.Position
			};
		}

		/// <summary>
		/// Only three social networks are mapped. Any other value becomes AuthType.None instead of
		/// throwing.
		/// </summary>
		public static DataModel.AuthType Convert(this API.SocialNetwork remote)
		{
			if (remote == API.SocialNetwork.Belmemex) {
				return DataModel.AuthType.BelmeMex;
			}
			if (remote == API.SocialNetwork.Facebook) {
				return DataModel.AuthType.Facebook;
			}
			if (remote == API.SocialNetwork.Odnoklassniki) {
				return DataModel.AuthType.Odnoklassniki;
			}
			return DataModel.AuthType.None;
		}

		/// <summary>
		/// Each check is an exact equality test. None, Email, Twitter, and any combined flags value
		/// such as Facebook | Email all reach the throw, so callers must pass exactly one of the
		/// three listed values.
		/// </summary>
		public static API.SocialNetwork Convert(this DataModel.AuthType local)
		{
			if (local == DataModel.AuthType.BelmeMex) {
				return API.SocialNetwork.Belmemex;
			}
			if (local == DataModel.AuthType.Facebook) {
				return API.SocialNetwork.Facebook;
			}
			if (local == DataModel.AuthType.Odnoklassniki) {
				return API.SocialNetwork.Odnoklassniki;
			}
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Pages and Frames start as empty lists, so null Pages returns content with both lists
		/// empty. Each page adds one Page, and all of its frames are appended to one flat Frames
		/// list tagged with the single id. After this, a frame is tied to its page only through
		/// PageIndex.
		/// </summary>
		public static PurchasedSingleContent Convert(this API.ComicsSingleContent singleContent)
		{
            var content = new PurchasedSingleContent {
                Pages = new List<DataModel.Page>(),
                Frames = new List<DataModel.Frame>(),
                LocalizedSingleId = singleContent.LocalizedSingleId,
                Version = singleContent.ContentVersion,
                PagesVersion = singleContent.PagesVersion,
                FramesVersion = singleContent.FramesVersion,
                RemoteSize = singleContent.Size
            };
		    if (singleContent.Pages == null) {
				return content;
			}
			foreach (var apiComicsPage in singleContent.Pages) {
                content.Pages.Add(apiComicsPage.Convert(content.LocalizedSingleId));
                content.Frames.AddRange(apiComicsPage.Frames.Select(f => f.Convert(content.LocalizedSingleId)));
			}
			return content;
		}

		/// <summary>
		/// The page image is resolved through GetProtectedResourceUrl, while most other images in
		/// this class use the shared resolver.
		/// </summary>
		static DataModel.Page Convert(this API.ComicsPage page, int singleId)
		{
			return new DataModel.Page {
				ExternalPath = NetworkService.GetProtectedResourceUrl(page.ImageUrl),
				IsIsolated = page.IsIsolated,
				SingleId = singleId,
				Index = page.Index,
				Id = page.Id,
				PagesCount = page.PageCount
			};
		}

		/// <summary>
		/// The position rectangle is built from the frame's x, y, width and height. PageIndex takes
		/// the frame's PageNumber.
		/// </summary>
		static DataModel.Frame Convert(this API.ComicsPageFrame frame, int singleId)
		{
			return new DataModel.Frame {
				Number = frame.FrameNumber,
				PageIndex = frame.PageNumber,
				SingleId = singleId,
				Position = Models.Reader.ComicsMath.Rectangle.ByWidhHeight(frame.CoordX, frame.CoordY, frame.Width, frame.Height)
			};
		}

		/// <summary>
		/// The reading status sets two flags. Completed makes IsRead and IsOpened both true.
		/// NeverOpened makes both false. Any other status means opened but not read.
		/// </summary>
		public static DataModel.ReadingState Convert(this API.ComicsReadingProgress readingProgress)
		{
            var state = new DataModel.ReadingState {
                IsRead = readingProgress.ReadingStatus == API.ReadingStatus.Completed,
                FrameNumber = readingProgress.CurrentFrameNumber,
                PageNumber = readingProgress.CurrentPageNumber,
                IsOpened = readingProgress.ReadingStatus != API.ReadingStatus.NeverOpened,
                LocalizedSingleId = readingProgress.LocalizedSingleId.Id,
                HiddenObjects = readingProgress.HiddenObjects.Select(h => h.Convert()).ToList(),
                LastOpenAt = readingProgress.LastOpenAt.ToDateTime(),
                LastTouchedAt = readingProgress.TouchedAt.ToDateTime(),
                PurchaseDate = readingProgress.PurchasedAt.ToDateTime(),
            };
		    // Centrefold and LongStrip are kept as they are. Every other remote mode, including
		    // values added later, falls back to Page.
		    if (readingProgress.ReadingMode == API.ReadingMode.Centrefold) {
				state.Mode = GeneralReadingMode.Centrefold;
			} else {
				state.Mode = readingProgress.ReadingMode == API.ReadingMode.LongStrip ? GeneralReadingMode.LongStrip : GeneralReadingMode.Page;
			}
			return state;
		}

		/// <summary>
		/// The id is taken out of its identity wrapper. Position and size are narrowed from double
		/// to float, which can lose precision on large or very fine values.
		/// </summary>
		public static DataModel.HiddenObject Convert(this API.HiddenObject remote)
		{
			return new DataModel.HiddenObject {
				Id = remote.Id.Id,
				WasFound = remote.WasFound,
				SingleId = remote.LocalizedSingleId,
				RemotePath = NetworkService.GetSharedResourceUrl(remote.ImageUrl),
				PageIndex = remote.PageNumber,
				Left = (float)remote.PosX,
				Top = (float)remote.PosY,
				Width = (float)remote.Width,
				Height = (float)remote.Height,
				Title = remote.Title
			};
		}

		/// <summary>
		/// A null result gives SearchResult.Empty. Each null section becomes an empty list, so
		/// Create always receives three non-null lists. Note that Create takes singles first, then
		/// series, then users.
		/// </summary>
		public static SearchResult Convert(this API.SearchResult remoteResult)
		{
			if (remoteResult == null) {
				return SearchResult.Empty();
			}
            var series = new List<DataModel.Series>();
		    var singles = new List<DataModel.Single>();
		    var users = new List<DataModel.User>();
			if (remoteResult.Series != null) {
				series.AddRange(remoteResult.Series.Select(comicsSeriesDetailse => comicsSeriesDetailse.Convert()));
			}
		    if (remoteResult.Singles != null) {
		        singles.AddRange(remoteResult.Singles.Select(comicsSingleDetailse => comicsSingleDetailse.Convert()));
		    }
			if (remoteResult.Users != null) {
				users.AddRange(remoteResult.Users.Select(userProfile => userProfile.Convert()));
			}
			return SearchResult.Create(singles, series, users);
		}

		public static DataModel.News Convert(this API.News remote)
		{
            var news = new DataModel.News {
                Title = remote.Title,
                Text = remote.Text,
                Id = remote.Id,
                CommentsCount = remote.CommentsCount,
                ReleaseDate = remote.Date.ToDateTime(),
                LikeCount = remote.LikeCount,
                IsLiked = remote.LikedByCurrentUser
            };
		    // The cover goes first, followed by the extra images, so Images[0] is the cover
		    // whenever one exists. A blank cover leaves CoverImage unset and Images holds only the
		    // extras. A null or empty ImageUrls list adds nothing.
		    var listImages = new List<string>();
			if (!string.IsNullOrWhiteSpace(remote.CoverImageUrl)) {
				news.CoverImage = NetworkService.GetSharedResourceUrl(remote.CoverImageUrl);
				listImages.Add(NetworkService.GetSharedResourceUrl(remote.CoverImageUrl));
			}
			if (remote.ImageUrls != null && remote.ImageUrls.Count != 0) {
				listImages.AddRange(remote.ImageUrls.Select(NetworkService.GetSharedResourceUrl));
			}
			news.Images = listImages;
			return news;
		}

		/// <summary>
		/// A null start becomes MinValue and a null end becomes MaxValue, giving an open-ended
		/// window. A date string that is present but cannot be parsed goes through ToDateTime and
		/// becomes MinValue for either bound.
		/// </summary>
		public static ShelfInfo Convert(this API.ComicsShelf shelf)
		{
			var startDate = shelf.StartDate?.ToDateTime() ?? DateTime.MinValue;
			var endDate = shelf.EndDate?.ToDateTime() ?? DateTime.MaxValue;
			return new ShelfInfo(
					shelf.Id.Id,
					shelf.TitleEn,
					shelf.TitleRu,
					shelf.Type.Convert(),
					startDate,
					endDate);
		}

		/// <summary>
		/// IsFree is true when TierId is null, empty or whitespace, for example "" or "  ". TierId
		/// itself is still copied as received.
		/// </summary>
		public static DataModel.InApp Convert(this API.PriceCategory priceCategory)
		{
			return new DataModel.InApp {
				TierId = priceCategory.TierId,
				Id = priceCategory.Id,
				IconImageUrl = NetworkService.GetSharedResourceUrl(priceCategory.IconImageUrl),
				IsFree = string.IsNullOrWhiteSpace(priceCategory.TierId),
				Discount = priceCategory.Discount
			};
		}

		/// <summary>
		/// Dates are handled as in the shelf converter. When the series or shelf identity is
		/// absent, -1 is passed in place of that id. An unlisted promotion type throws from the
		/// type converter and escapes this method.
		/// </summary>
		public static DataModel.Promotion Convert(this API.SpecialPromotion promotion)
		{
			var startDate = promotion.StartDate?.ToDateTime() ?? DateTime.MinValue;
			var endDate = promotion.EndDate?.ToDateTime() ?? DateTime.MaxValue;
			return DataModel.Promotion.Create(NetworkService.GetSharedResourceUrl(promotion.ImageUrl), startDate, endDate,
				promotion.Type.Convert(), promotion.LocalizedSeriesId?.Id ?? -1, promotion.ComicsShelfId?.Id ?? -1, promotion.Url);
		}

		/// <summary>
		/// Only Shelf, Series and Url are mapped. Any other value throws NotImplementedException.
		/// </summary>
		public static DataModel.PromotionType Convert(this API.SpecialPromotionType promotion)
		{
			if (promotion == API.SpecialPromotionType.Shelf) {
				return DataModel.PromotionType.Shelf;
			}
			if (promotion == API.SpecialPromotionType.Series) {
				return DataModel.PromotionType.Series;
			}
			if (promotion == API.SpecialPromotionType.Url) {
				return DataModel.PromotionType.Url;
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// Parses with DateTime.TryParse under the current culture. Null, empty or unparseable
		/// strings return DateTime.MinValue instead of throwing. A caller therefore cannot tell a
		/// missing timestamp from a bad one.
		/// </summary>
		public static DateTime ToDateTime(this string str)
		{
			DateTime result;
			if (!DateTime.TryParse(str, out result)) {
				return DateTime.MinValue;
			}
			return result;
		}

		/// <summary>
		/// Recommended maps to Friends and Custom maps to None. Every value not checked here,
		/// including New itself, ends as New.
		/// </summary>
		public static ShelfType Convert(this API.ComicsShelfType type)
		{
			if (type == API.ComicsShelfType.Discount) {
				return ShelfType.Discount;
			}
			if (type == API.ComicsShelfType.Free) {
				return ShelfType.Free;
			}
			if (type == API.ComicsShelfType.Popular) {
				return ShelfType.Popular;
			}
			if (type == API.ComicsShelfType.Recommended) {
				return ShelfType.Friends;
			}
			if (type == API.ComicsShelfType.Custom) {
				return ShelfType.None;
			}
			return ShelfType.New;
		}

		/// <summary>
		/// Only iOS and Android are mapped. Every other platform throws NotImplementedException.
		/// </summary>
		public static API.Platform GetPlatform(TargetPlatform platform, bool isPhone)
		{
			if (platform == TargetPlatform.iOS) {
				return API.Platform.Ios;
			}
			if (platform == TargetPlatform.Android) {
				return API.Platform.Android;
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// LikeCount becomes Power. A null badge becomes UserBadge.Empty through the Badge
		/// converter. The author goes through the UserProfile converter.
		/// </summary>
		public static DataModel.Comment Convert(this API.UserNewsComment userComment)
		{
			return new DataModel.Comment {
				Text = userComment.Text,
				Id = userComment.Id,
				Author = userComment.Author.Convert(),
				Power = userComment.LikeCount,
				ReleaseDate = userComment.CreatedAt.ToDateTime(),
				Badge = userComment.Badge.Convert(),
				IsLiked = userComment.LikedByCurrentUser
			};
		}

		/// <summary>
		/// Builds the base review from the nested UserReview, then adds the review id and series
		/// id. It does not set LocalizedSingleId, and that field is what ToLeaveSeriesReviewRequest
		/// checks.
		/// </summary>
		public static DataModel.Review Convert(this API.UserSeriesReview userReview)
		{
		    var review = userReview.Review.Convert();
		    review.Id = userReview.Id;
		    review.LocalizedSeriesId = userReview.LocalizedSeriesId;
		    return review;
		}

		/// <summary>
		/// Same as the series overload, but it also sets LocalizedSingleId. That gives the field a
		/// value, which is what ToLeaveSingleReviewRequest requires.
		/// </summary>
		public static DataModel.Review Convert(this API.UserSingleReview userReview)
		{
            var review = userReview.Review.Convert();
            review.Id = userReview.Id;
            review.LocalizedSeriesId = userReview.LocalizedSeriesId;
		    review.LocalizedSingleId = userReview.LocalizedSingleId;
		    return review;
		}

		/// <summary>
		/// Fills only the shared review fields. Id and the series and single ids are added by the
		/// two wrapper overloads above.
		/// </summary>
		public static DataModel.Review Convert(this API.UserReview userReview)
		{
			return new DataModel.Review {
				Author = userReview.Author.Convert(),
				Power = userReview.LikeCount,
				Text = userReview.Text,
				Stars = userReview.Stars,
				Badge = userReview.Badge.Convert(),
				IsLiked = userReview.LikedByCurrentUser,
				ReleaseDate = userReview.CreatedAt.ToDateTime()
			};
		}

		/// <summary>
		/// A null sequence gives an empty list. Each comment goes through the single-comment
		/// overload below.
		/// </summary>
		public static List<DataModel.PageComment> Convert(this IEnumerable<API.PageComment> comments)
		{
			var result = new List<DataModel.PageComment>();
			if (comments == null) {
				return result;
			}
			result.AddRange(comments.Select(comment => comment.Convert()));
			return result;
		}

		public static DataModel.PageComment Convert(this API.PageComment comment)
		{
			return new DataModel.PageComment {
				Author = comment.Author.Convert(),
				Badge = comment.Badge.Convert(),
				PageNumber = comment.PageNumber,
				Id = comment.Id,
				ReleaseDate = comment.CreatedAt.ToDateTime(),
				SingleId = comment.LocalizedSingleId,
				SeriesId = comment.LocalizedSeriesId,
				IsViewed = comment.IsViewed,
				Text = comment.Text
			};
		}

		/// <summary>
		/// A birthday is sent as year-month-day with a four-digit year and two-digit month and day,
		/// and a null birthday becomes null. A Sex value other than Female or Male leaves the
		/// request's Sex unset.
		/// </summary>
		public static API.UpdateProfileRequest Convert(this MyUserData data)
		{
            var profile = new API.UpdateProfileRequest {
                BirthDate = data.Birthday?.ToString("yyyy-MM-dd"),
                City = data.City,
                Nickname = data.Nickname,
                FirstName = data.Firstname,
                LastName = data.Familyname,
                Email = data.Email
            };
		    // Sex is assigned only for the two mapped values, so any other local value is simply
		    // not sent.
		    if (data.Sex == Sex.Female) {
				profile.Sex = API.Sex.Female;
			} else if (data.Sex == Sex.Male) {
				profile.Sex = API.Sex.Male;
			}
			return profile;
		}

		/// <summary>
		/// A null badge returns UserBadge.Empty rather than null, so comment and review converters
		/// can call this without checking. Id and version both come from the badge identity.
		/// </summary>
		public static UserBadge Convert(this API.Badge badge)
		{
			if (badge == null) {
				return UserBadge.Empty;
			}
			return new UserBadge
			{
				Id = badge.Id.Id, 
				Version = badge.Id.Version, 
				Url = NetworkService.GetSharedResourceUrl(badge.ImageUrl), 
				IsDefault = badge.IsDefault,
				Order = badge.Order
			};
		}

		/// <summary>
		/// Both skin images are resolved through the shared resolver. Id and version come from the
		/// skin identity.
		/// </summary>
		public static UserSkin Convert(this API.Skin skin)
		{
			return new UserSkin
			{
				Id = skin.Id.Id, 
				Version = skin.Id.Version, 
				SkinUrl = NetworkService.GetSharedResourceUrl(skin.ImageUrl), 
				BackgroundUrl = NetworkService.GetSharedResourceUrl(skin.BackgroundImageUrl)
			};
		}

		/// <summary>
		/// The two avatar URLs are passed on as received, without GetSharedResourceUrl. The profile
		/// converters, by contrast, resolve them and fall back to defaults.
		/// </summary>
		public static AvatarData Convert(this API.UpdateAvatarResponse response)
		{
			return new AvatarData(response.AvatarSmallImageUrl, response.AvatarOriginalImageUrl);
		}

		/// <summary>
		/// Fills a new MyUserData through UpdateBy(API.MyProfile), so a null profile gives an
		/// empty-but-new object.
		/// </summary>
		public static MyUserData Convert(this API.MyProfile profile)
		{
			return new MyUserData().UpdateBy(profile);
		}

		/// <summary>
		/// Copies field by field through UpdateBy(MyUserData). A field added to MyUserData must
		/// also be copied in that method, or clones will lose it.
		/// </summary>
		public static MyUserData Clone(this MyUserData userData)
		{
			return new MyUserData().UpdateBy(userData);
		}

		/// <summary>
		/// A null source leaves the target unchanged. The method returns the target so calls can be
		/// chained. Every listed field is overwritten, including AuthType and the available badge
		/// and skin lists.
		/// </summary>
		public static MyUserData UpdateBy(this MyUserData data, MyUserData profile)
		{
			if (profile == null) {
				return data;
			}
			data.Id = profile.Id;
			data.Nickname = profile.Nickname;
			data.City = profile.City;
			data.Sex = profile.Sex;
			data.Firstname = profile.Firstname;
			data.Familyname = profile.Familyname;
			data.NeedBirthday = profile.NeedBirthday;
			data.NeedNickname = profile.NeedNickname;
			data.Birthday = profile.Birthday;
			data.SmallAvatarUrl = profile.SmallAvatarUrl;
			data.LargeAvatarUrl = profile.LargeAvatarUrl;
			data.Email = profile.Email;
			data.Level = profile.Level;
			data.Rank = profile.Rank;
			data.Score = profile.Score;
			data.LevelStartScore = profile.LevelStartScore;
			data.LevelEndScore = profile.LevelEndScore;
			data.BadgeId = profile.BadgeId;
			data.SkinId = profile.SkinId;
			data.AvailableBadges = profile.AvailableBadges;
			data.AvailableSkins = profile.AvailableSkins;
			data.AuthType = profile.AuthType;
			return data;
		}

		/// <summary>
		/// A null profile leaves the target unchanged. Otherwise every field below is replaced with
		/// server values, except Sex, which changes only for the two mapped values.
		/// </summary>
		public static MyUserData UpdateBy(this MyUserData data, API.MyProfile profile)
		{
			if (profile == null) {
				return data;
			}
			data.Id = profile.UserId;
			data.Nickname = profile.Nickname;
			data.Firstname = profile.FirstName;
			data.Familyname = profile.LastName;
			data.Email = profile.Email;
			data.City = profile.City;
			data.NeedBirthday = profile.NeedBirthdate;
			data.NeedNickname = profile.NeedNickname;
			// Birthday is set only when the server flagged birthDate as set. Otherwise it is
			// written as null, which also clears any earlier value.
			data.Birthday = profile.__isset.birthDate ? profile.BirthDate.ToDateTime() : (DateTime?)null;
			data.LargeAvatarUrl = NetworkService.GetSharedResourceUrl(profile.AvatarOriginalImageUrl) ?? General.DefaultAvatarLarge;
			data.SmallAvatarUrl = NetworkService.GetSharedResourceUrl(profile.AvatarSmallImageUrl) ?? General.DefaultAvatarSmall;
			data.Level = profile.CurrentLevel.Level;
			data.Rank = profile.CurrentLevel.Title;
			data.Score = profile.CurrentScore;
			// The two score bounds come from different levels. For example, a current level
			// requiring 100 and a next level requiring 250 give LevelStartScore 100 and
			// LevelEndScore 250.
			data.LevelStartScore = profile.CurrentLevel.RequiredScore;
			data.LevelEndScore = profile.NextLevel.RequiredScore;
			data.BadgeId = profile.CurrentBadgeId;
			data.SkinId = profile.CurrentSkinId;
			// Null badge or skin sets become empty id lists, so AvailableBadges and AvailableSkins
			// are never null after this call.
			data.AvailableBadges = (profile.Badges ?? new THashSet<API.Identity>()).Select(s => s.Id).ToList();
			data.AvailableSkins = (profile.Skins ?? new THashSet<API.Identity>()).Select(s => s.Id).ToList();
			data.AuthType = profile.LoginTypes.Convert();
			// Any other sex value keeps whatever the target already held. On a new object that is
			// the type's default.
			if (profile.Sex == API.Sex.Female) {
				data.Sex = Sex.Female;
			}
			if (profile.Sex == API.Sex.Male) {
				data.Sex = Sex.Male;
			}
			return data;
		}

		/// <summary>
		/// Combines every login kind into one AuthType with bitwise OR. For example, EmailPassword
		/// followed by Facebook gives Email | Facebook. Repeats do not change the result, unlisted
		/// kinds are ignored, and a null or empty sequence gives None.
		/// </summary>
		static AuthType Convert(this IEnumerable<API.LoginType> logins)
		{
			var type = AuthType.None;
			if (logins == null) {
				return type;
			}
			foreach (var apiLoginType in logins) {
				if (apiLoginType == API.LoginType.EmailPassword) {
					type = type | AuthType.Email;
				}
				if (apiLoginType == API.LoginType.Belmemex) {
					type = type | AuthType.BelmeMex;
				}
				if (apiLoginType == API.LoginType.Facebook) {
					type = type | AuthType.Facebook;
				}
				if (apiLoginType == API.LoginType.Odnoklassniki) {
					type = type | AuthType.Odnoklassniki;
				}
				if (apiLoginType == API.LoginType.Twitter) {
					type = type | AuthType.Twitter;
				}
			}
			return type;
		}

		/// <summary>
		/// IsBubble defaults to true and OwnerName to null when Owner is absent. Cover comes from
		/// FullCoverUrl, and SeriesModelVersion is always set to 1.
		/// </summary>
		public static Series Convert(this API.ComicsSeriesDetails comicsSeriesDetails)
		{
		    return new Series {
		        Id = comicsSeriesDetails.LocalizedSeriesId.Id,
		        Version = comicsSeriesDetails.LocalizedSeriesId.Version,
		        SeriesId = comicsSeriesDetails.SeriesId,
		        LanguageId = comicsSeriesDetails.LanguageId,
		        Cover = NetworkService.GetSharedResourceUrl(comicsSeriesDetails.FullCoverUrl),
		        SmallCover = NetworkService.GetSharedResourceUrl(comicsSeriesDetails.SmallCoverUrl),
		        Logo = NetworkService.GetSharedResourceUrl(comicsSeriesDetails.LogoUrl),
		        Name = comicsSeriesDetails.Title,
		        Description = comicsSeriesDetails.Description,
		        Count = comicsSeriesDetails.NumberOfSingles,
		        Rating = comicsSeriesDetails.Rating.Convert(),
		        IsBubble = comicsSeriesDetails.Owner?.IsBubble ?? true,
		        OwnerName = comicsSeriesDetails.Owner?.Name,
		        IsFake = comicsSeriesDetails.IsFake,
		        IsVisible = comicsSeriesDetails.IsVisible,
		        IsFinished = comicsSeriesDetails.IsFinished,
                SeriesModelVersion = 1
            };
		}

		/// <summary>
		/// Related singles are kept only for books with a non-null list. Each entry pairs the
		/// related single's id with this single's id.
		/// </summary>
		public static DataModel.Single Convert(this API.ComicsSingleDetails comicsSingleDetails)
		{
		    List<SingleInFoliant> relatedSingles;
		    if (comicsSingleDetails.IsBook && comicsSingleDetails.RelatedSingles != null) {
				relatedSingles = new List<SingleInFoliant>(
				   comicsSingleDetails.RelatedSingles.Select(identity => SingleInFoliant.Create(identity.Id, comicsSingleDetails.LocalizedSingleId.Id))
				);
			} else {
				relatedSingles = new List<SingleInFoliant>();
			}
			return new DataModel.Single {
				Id = comicsSingleDetails.LocalizedSingleId.Id,
				Version = comicsSingleDetails.LocalizedSingleId.Version,
				ContentVersion = comicsSingleDetails.ContentVersion,
				SingleId = comicsSingleDetails.SingleId,
				LanguageId = comicsSingleDetails.LanguageId,
				DefaultSeriesId = comicsSingleDetails.DefaultLocalizedSeriesId,
				Description = comicsSingleDetails.Description,
				Name = comicsSingleDetails.Title,
				Cover = NetworkService.GetSharedResourceUrl(comicsSingleDetails.WideCoverUrl),
				SmallCover = NetworkService.GetSharedResourceUrl(comicsSingleDetails.CoverUrl),
				ReleaseDate = comicsSingleDetails.ReleasedAt.ToDateTime(),
				PagesCount = comicsSingleDetails.NumberOfPages,
				FilesCount = comicsSingleDetails.NumberOfImages,
				InAppId = comicsSingleDetails.__isset.priceCategoryId ? comicsSingleDetails.PriceCategoryId : -1,
				Rating = comicsSingleDetails.Rating.Convert(),
				Episodes = comicsSingleDetails.EpisodeNumbers.Convert(comicsSingleDetails.LocalizedSingleId.Id),
				IsFoliant = comicsSingleDetails.IsBook,
				AgeId = comicsSingleDetails.AgeRating.Id,
				AgeCode = comicsSingleDetails.AgeRating.Code,
				Previews = comicsSingleDetails.ContentPreviews.Convert(),
				Authors = comicsSingleDetails.Authors.Convert(comicsSingleDetails.LocalizedSingleId.Id),
				RelatedSingles = relatedSingles,
				RemoteFileSize = comicsSingleDetails.ContentSize
			};
		}

		/// <summary>
		/// A null sequence gives an empty list. Each author is stamped with the owning single's id.
		/// </summary>
		static List<DataModel.Author> Convert(this IEnumerable<API.ComicsAuthor> authors, int singleId)
		{
			if (authors == null) {
				return new List<DataModel.Author>();
			}
			return new List<DataModel.Author>(authors.Select(comicsAuthor => new DataModel.Author {
				Id = comicsAuthor.Id, 
				SingleId = singleId,
				Name = comicsAuthor.Name,
			}));
		}
		/// <summary>
		/// A null list gives an empty list. Both the image URL and the thumbnail URL of each
		/// preview are resolved through the shared resolver.
		/// </summary>
		static List<DataModel.Single.PagePreview> Convert(this List<API.SingleContentPreview> remote)
		{
			if (remote != null) {
				return remote.Select(p => new DataModel.Single.PagePreview {
					PageNumber = p.Number,
					ImageUrl = NetworkService.GetSharedResourceUrl(p.ImageUrl),
					ThumbnailImageUrl = NetworkService.GetSharedResourceUrl(p.ThumbnailImageUrl)
				}).ToList();
		    }
			return new List<DataModel.Single.PagePreview>();
		}

		/// <summary>
		/// Each episode is stamped with the owning single's id. The story type is mapped by the
		/// overload below.
		/// </summary>
		static List<SeriesEpisode> Convert(this IEnumerable<API.SeriesEpisodeNumber> seriesEpisodeNumbers, int singleId)
		{
			return seriesEpisodeNumbers.Select(episodeNumber => new SeriesEpisode {
				Id = episodeNumber.Id,
				SingleId = singleId,
				SeriesId = episodeNumber.LocalizedSeriesId,
				Number = episodeNumber.EpisodeNumber,
				HasNumber = episodeNumber.HasEpisodeNumber,
				EpisodeType = episodeNumber.StoryType.Convert()
			}).ToList();
		}

		/// <summary>
		/// Only Main becomes MainStory. Every other story type becomes AdditionalStory.
		/// </summary>
		static DataModel.EpisodeType Convert(this API.StoryType storyType)
		{
			if (storyType == API.StoryType.Main) {
				return DataModel.EpisodeType.MainStory;
			}
			return DataModel.EpisodeType.AdditionalStory;
		}

		/// <summary>
		/// A null details object gives a default RatingData. Otherwise the review count is copied
		/// and the rating is narrowed from double to float.
		/// </summary>
		public static RatingData Convert(this API.RatingDetails details)
		{
            var result = new RatingData();
		    if (details != null) {
				result.Count = details.NumberOfReviews;
				result.Rating = (float)details.Rating;
			}
			return result;
		}

		/// <summary>
		/// Skips locked achievements only when onlyUnlocked is true. Every kept item gets the same
		/// isNew value. A Category reward becomes Skin, and every other reward type becomes Badge.
		/// </summary>
		public static List<DataModel.Achievement> Convert(this IEnumerable<API.Achievement> remote, bool isNew = false, bool onlyUnlocked = false)
		{
		    var result = new List<DataModel.Achievement>();
		    if (remote == null) {
		        return result;
		    }
            foreach (var achievement in remote) {
                if (!onlyUnlocked || achievement.IsUnlocked) {
                    result.Add(new DataModel.Achievement {
                        Type = achievement.RewardType == API.AchievementRewardType.Category ? AchivemtType.Skin : AchivemtType.Badge,
                        Id = achievement.Id,
                        TitleEn = achievement.TitleEn,
                        TitleRu = achievement.TitleRu,
                        SubTitleEn = achievement.SubTitleEn,
                        SubTitleRu = achievement.SubTitleRu,
                        DescriptionEn = achievement.DescriptionEn,
                        DescriptionRu = achievement.DescriptionRu,
                        CurrentProgress = achievement.CurrentProgress,
                        MaxProgress = achievement.MaxProgress,
                        IsAchived = achievement.IsUnlocked,
                        IsNew = isNew,
                        LargeImageOn = NetworkService.GetSharedResourceUrl(achievement.LargeImageUrl),
                        LargeImageOff = NetworkService.GetSharedResourceUrl(achievement.LargeLockedImageUrl),
                        SmallImage = NetworkService.GetSharedResourceUrl(achievement.SmallImageUrl)
                    });
                }
            }
            return result;
        }

		/// <summary>
		/// Throws when a single id is present, so only series reviews get through. Whitespace text
		/// is sent as null, and a missing badge is sent as -1. Stars uses Math.Round's default
		/// round-half-to-even: 3.5 gives 4, 2.5 gives 2, and 4.4 gives 4.
		/// </summary>
		public static API.LeaveSeriesReviewRequest ToLeaveSeriesReviewRequest(this DataModel.Review review)
		{
			if (review.LocalizedSingleId.HasValue) {
				throw new InvalidOperationException("This is single review");
			}
			return new API.LeaveSeriesReviewRequest
			{
				Text = string.IsNullOrWhiteSpace(review.Text) ? null : review.Text,
				BadgeId = review.Badge?.Id ?? -1,
				LocalizedSeriesId = review.LocalizedSeriesId,
				Stars = (int)Math.Round(review.Stars)
			};
		}

		/// <summary>
		/// Mirror of the series request. It throws unless a single id is present, then sends both
		/// ids and applies the same text, badge and rounding rules.
		/// </summary>
		public static API.LeaveSingleReviewRequest ToLeaveSingleReviewRequest(this DataModel.Review review)
		{
			if (!review.LocalizedSingleId.HasValue) {
				throw new InvalidOperationException("This is series review");
			}
			return new API.LeaveSingleReviewRequest
			{
				Text = string.IsNullOrWhiteSpace(review.Text) ? null : review.Text,
				BadgeId = review.Badge?.Id ?? -1,
				LocalizedSeriesId = review.LocalizedSeriesId,
				LocalizedSingleId = review.LocalizedSingleId.Value,
				Stars = (int)Math.Round(review.Stars)
			};
		}

		/// <summary>
		/// Each review goes through the UserSingleReview overload, so its ids are carried over. A
		/// null rating gives a default RatingData.
		/// </summary>
		public static ReviewList Convert(this API.ListSingleReviewsResponse response)
		{
			return new ReviewList(response.Reviews.Select(r => r.Convert()), response.Rating.Convert());
		}

		/// <summary>
		/// Same as the single-review list, but each review goes through the UserSeriesReview
		/// overload.
		/// </summary>
		public static ReviewList Convert(this API.ListSeriesReviewsResponse response)
		{
			return new ReviewList(response.Reviews.Select(r => r.Convert()), response.Rating.Convert());
		}

		/// <summary>
		/// This and the next three overloads unwrap a like response and convert the updated item it
		/// carries.
		/// </summary>
		public static DataModel.News Convert(this API.LikeNewsResponse response)
		{
			return response.News.Convert();
		}

		public static DataModel.Review Convert(this API.LikeSeriesReviewResponse response)
		{
			return response.Review.Convert();
		}

		public static DataModel.Review Convert(this API.LikeSingleReviewResponse response)
		{
			return response.Review.Convert();
		}

		public static DataModel.Comment Convert(this API.LikeNewsCommentResponse response)
		{
			return response.Comment.Convert();
		}

		/// <summary>
		/// A null settings object or a null subscription list gives an empty list. Only series with
		/// IsEnabled set are returned.
		/// </summary>
		public static List<int> Convert(this API.NotificationSettings settings)
	    {
		    var result = new List<int>();
		    if (settings?.SeriesSubscriptions == null) {
		        return result;
		    }
			foreach (var sub in settings.SeriesSubscriptions) {
				if (sub.IsEnabled) {
					result.Add(sub.LocalizedSeriesId);
				}
	        }
			return result;
	    }

		/// <summary>
		/// Builds one Friend per other user from confirmed friends and friendship requests, then
		/// marks some of them as new from the notifications. Both dictionaries must be complete
		/// before the notification loop runs, because that loop looks entries up in both.
		/// </summary>
		public static List<DataModel.Friend> Convert(this API.GetAllFriendsResponse response, int selfId)
		{
			// Keyed by the friend's user id. ToDictionary throws ArgumentException if the same
			// user appears twice.
			var friends = response.Friends.ToDictionary(f => f.Friend_.Id, CreateFriend);
			// Keyed by request id. Confirmation notifications refer to a request rather than a
			// user, so they are resolved through this map.
			var requests = response.Requets.ToDictionary(r => r.Id, r => r);
			// Each request is keyed by the user other than selfId. Add throws ArgumentException if
			// that user is already in the map, for example as a confirmed friend.
			foreach (var requets in response.Requets) {
				friends.Add(requets.GetAnotheUserId(selfId), CreateFriend(requets, selfId));
			}
			foreach (var notification in response.Notifications) {
				try
				{
					// For AddedBy, ObjectId is a user id. For Confirmation, ObjectId is a request
					// id that has to be mapped to the other user first.
					if (notification.Type == API.FriendshipNotificationType.AddedBy) {
						var friend = friends[notification.ObjectId];
						friend.IsNew = true;
						friend.NotificationId = notification.Id;
					} else if (notification.Type == API.FriendshipNotificationType.Confirmation) {
						var userId = requests[notification.ObjectId].GetAnotheUserId(selfId);
						var friend = friends[userId];
						friend.IsNew = true;
						friend.NotificationId = notification.Id;
					}
				} catch (Exception) {
				}
			}
			return friends.Values.ToList();
		}

		/// <summary>
		/// FromVk is true only when the source type is BelmeMex. IsNew starts false and may be set
		/// later by the notification loop.
		/// </summary>
		static DataModel.Friend CreateFriend(API.Friend remote)
		{
			var friend = DataModel.Friend.FromUser(remote.Friend_.Convert());
			friend.FromVk = remote.SourceType == API.FrienshipSourceType.BelmeMex;
			friend.Status = remote.IsFriend ? DataModel.FriendStatus.Friend : DataModel.FriendStatus.None;
			friend.IsNew = false;
			return friend;
		}

		/// <summary>
		/// Status depends on the request state and on which side selfId is on. RequestId is kept so
		/// the request can be referred to later.
		/// </summary>
		static DataModel.Friend CreateFriend(API.FriendshipRequest request, int selfId)
		{
		    var friend = DataModel.Friend.FromUser(request.Friend.Friend_.Convert());
		    friend.FromVk = request.Friend.SourceType == API.FrienshipSourceType.BelmeMex;
		    friend.Status = request.GetFriendStatusUserId(selfId);
		    friend.RequestId = request.Id;
		    friend.IsNew = false;
		    return friend;
		}

		/// <summary>
		/// Returns whichever participant is not selfId. For example, with selfId 7, a request from
		/// 7 to 12 gives 12, and a request from 12 to 7 also gives 12.
		/// </summary>
		static int GetAnotheUserId(this API.FriendshipRequest request, int selfId)
		{
			return (selfId != request.RequesterPlayerId) ? request.RequesterPlayerId : request.TargetPlayerId;
		}

		/// <summary>
		/// Accepted maps to Friend, and Canceled or Intercepted map to None. Any other status means
		/// the request is still open: Invited when selfId sent it, Requested when the other user
		/// did.
		/// </summary>
		static DataModel.FriendStatus GetFriendStatusUserId(this API.FriendshipRequest request, int selfId)
		{
			if (request.Status == API.FriendshipRequestStatus.Accepted) {
				return DataModel.FriendStatus.Friend;
			}
			if (request.Status == API.FriendshipRequestStatus.Canceled || request.Status == API.FriendshipRequestStatus.Intercepted) {
				return DataModel.FriendStatus.None;
			}
            return selfId == request.RequesterPlayerId ? DataModel.FriendStatus.Invited : DataModel.FriendStatus.Requested;
        }

		/// <summary>
		/// A null list gives an empty list. Each message goes through the single-message overload
		/// below.
		/// </summary>
		public static List<DataModel.SupportMessage> Convert(this List<API.SupportMessage> remote)
		{
			if (remote == null) {
				return new List<DataModel.SupportMessage>();
			}
			return remote.Select(m => m.Convert()).ToList();
		}

		/// <summary>
		/// IsMyMessage is the inverse of Income, so any message not marked as incoming counts as
		/// sent by the current user.
		/// </summary>
		public static DataModel.SupportMessage Convert(this API.SupportMessage remote)
		{
			return new DataModel.SupportMessage {
				Text = remote.Text,
				Id = remote.Id,
				IsViewed = remote.IsViewed,
				IsMyMessage = !remote.Income,
				SendAt = remote.SentAt.ToDateTime()
			};
		}

		/// <summary>
		/// A null value gives a default GameUserInfo. Otherwise IsConnected becomes IsRegistered.
		/// </summary>
		public static GameUserInfo Convert(this API.GamePlayerInfo remote)
		{
			if (remote == null) {
				return new GameUserInfo();
			}
			return new GameUserInfo {
				IsRegistered = remote.IsConnected,
				IsEnergyFull = remote.EnergyIsFull,
				NickName = remote.Nickname,
				Level = remote.Level
			};
		}
	}
}
