/*
 * Declares every backend operation as one C# interface, grouped roughly as account and profile,
 * catalogue and reading, reviews and comments, news, shop and payments, social features, support
 * and game accounts. Every operation except sayHello takes a string sessionId as its first
 * argument, and most operations on a user's own data take an int userId right after it.
 * Collections returned as THashSet have no order and no duplicates, while those returned as List
 * keep whatever order the implementation produces. An implementing class must supply every member,
 * including the void ones that return nothing to the caller.
 */
using System;
using System.Collections.Generic;
using Thrift.Collections;

namespace EvdaLor.API
{
  public partial class ServerApi {
    /// <summary>
    /// The backend service: ServerApi.Client calls it over a protocol pair, and
    /// ServerApi.Processor serves an implementation of it.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// sayHello is the only operation here with no sessionId parameter, so calling it needs no
      /// session id.
      /// </summary>
      SayHelloResponse sayHello(SayHelloRequest request);
      RegisterMeResponse registerMe(string sessionId, RegisterMeRequest request);
      RegisterAnonymousResponse registerAnonymous(string sessionId, RegisterAnonymousRequest request);
      MyProfile getMyProfile(string sessionId, int userId);
      ChangePasswordResponse changePassword(string sessionId, int userId, ChangePasswordRequest request);
      ChangeEmailResponse changeEmail(string sessionId, int userId, ChangeEmailRequest request);
      /// <summary>
      /// None of the three password-recovery operations takes a userId, and requestPasswordRecovery
      /// identifies the account only by the email string.
      /// </summary>
      PasswordRecoveryResponse requestPasswordRecovery(string sessionId, string email);
      ValidateRecoveryCodeResponse validateRecoveryCode(string sessionId, ValidateRecoveryCodeRequest request);
      ResetLostPasswordResponse resetLostPassword(string sessionId, ResetLostPasswordRequest request);
      AttachSocialProfileResponse attachSocialProfile(string sessionId, int userId, AttachSocialProfileRequest request);
      DetachSocialProfileResponse detachSocialProfile(string sessionId, int userId, SocialNetwork network);
      AttachEmailResponse attachEmail(string sessionId, int userId, AttachEmailRequest request);
      UpdateProfileResponse updateProfile(string sessionId, int userId, UpdateProfileRequest request);
      UpdateAvatarResponse updateAvatar(string sessionId, int userId, UpdateAvatarRequest request);
      NewsletterSettings getNewsletterSettings(string sessionId, int userId);
      /// <summary>
      /// The update methods for newsletter and notification settings return the same type they
      /// accept, so the caller gets a settings object back instead of void.
      /// </summary>
      NewsletterSettings updateNewsletterSettings(string sessionId, int userId, NewsletterSettings settings);
      NotificationSettings getNotificationSettings(string sessionId, int userId);
      NotificationSettings updateNotificationSettings(string sessionId, int userId, NotificationSettings settings);
      void updatePushSubscription(string sessionId, UpdatePushSubscriptionRequest request);
      List<ComicsLanguage> listLanguages(string sessionId);
      THashSet<PriceCategory> listPriceCategories(string sessionId);
      void changeCurrentBadge(string sessionId, int userId, int badgeId);
      void changeCurrentSkin(string sessionId, int userId, int skinId);
      THashSet<Badge> getBadges(string sessionId);
      THashSet<Skin> getSkins(string sessionId);
      /// <summary>
      /// The ids arrive as a THashSet&lt;int&gt;, so one call cannot ask for the same single twice,
      /// while the contents come back as an ordered List.
      /// </summary>
      List<ComicsSingleContent> getSinglesContent(string sessionId, int userId, THashSet<int> localizedSingleIds);
      THashSet<Identity> loadAvailableSeries(string sessionId);
      THashSet<Identity> loadAvailableComics(string sessionId, int localizedSeriesId);
      GetLibraryResponse getUserLibrary(string sessionId, int userId);
      ComicsReadingProgress getReadingProgress(string sessionId, int userId, int localizedSingleId);
      /// <summary>
      /// The position is passed as separate page and frame numbers plus a ReadingMode, and the
      /// result has the same type getReadingProgress returns, so callers can treat both results
      /// alike.
      /// </summary>
      ComicsReadingProgress updateReadingProgress(string sessionId, int userId, int localizedSingleId, int currentPageNumber, int currentFrameNumber, ReadingMode readingMode);
      THashSet<ComicsSeriesDetails> loadSeriesDetails(string sessionId, THashSet<int> localizedSeriesIds);
      THashSet<ComicsSingleDetails> loadSingleDetails(string sessionId, THashSet<int> localizedSingleIds);
      /// <summary>
      /// Review listings page through results with int offset and limit plus a sorting type;
      /// nothing in these signatures bounds either number, so any range check falls to the
      /// implementation.
      /// </summary>
      ListSingleReviewsResponse listSingleReviews(string sessionId, int localizedSingleId, int offset, int limit, UserReviewsSortingType sortingType);
      ListSeriesReviewsResponse listSeriesReviews(string sessionId, int localizedSeriesId, int offset, int limit, UserReviewsSortingType sortingType);
      UserSingleReview getMySingleReview(string sessionId, int userId, int localizedSingleId);
      UserSeriesReview getMySeriesReview(string sessionId, int userId, int localizedSeriesId);
      LeaveReviewResponse leaveSingleReview(string sessionId, int userId, LeaveSingleReviewRequest request);
      LeaveReviewResponse leaveSeriesReview(string sessionId, int userId, LeaveSeriesReviewRequest request);
      /// <summary>
      /// Like and unlike share one response type for each target, so a caller reads the same result
      /// shape after either action.
      /// </summary>
      LikeSingleReviewResponse likeSingleReview(string sessionId, int userId, int reviewId);
      LikeSingleReviewResponse unlikeSingleReview(string sessionId, int userId, int reviewId);
      LikeSeriesReviewResponse likeSeriesReview(string sessionId, int userId, int reviewId);
      LikeSeriesReviewResponse unlikeSeriesReview(string sessionId, int userId, int reviewId);
      THashSet<UserSingleReview> getSingleReviews(string sessionId, THashSet<int> ids);
      THashSet<UserSeriesReview> getSeriesReviews(string sessionId, THashSet<int> ids);
      /// <summary>
      /// getPageComments selects by a set of page numbers within one localized single, while
      /// getPageCommentsByIds selects directly by comment ids.
      /// </summary>
      THashSet<PageComment> getPageComments(string sessionId, int userId, int localizedSingleId, THashSet<int> pageNumbers);
      THashSet<PageComment> getPageCommentsByIds(string sessionId, int userId, THashSet<int> ids);
      LeavePageCommentResponse leavePageComment(string sessionId, int userId, LeavePageCommentRequest request);
      MarkViewedPageCommentsResponse markViewedPageComments(string sessionId, int userId, MarkViewedPageCommentsRequest request);
      THashSet<UserNewsComment> getNewsComments(string sessionId, THashSet<int> ids);
      List<News> listNews(string sessionId, int offset, int limit);
      LikeNewsResponse likeNews(string sessionId, int userId, int newsId);
      LikeNewsResponse unlikeNews(string sessionId, int userId, int newsId);
      THashSet<News> getNews(string sessionId, THashSet<int> ids);
      ListNewsCommentsResponse listNewsComments(string sessionId, int newsId, int offset, int limit, NewsCommentsSortingType sortingType);
      /// <summary>
      /// leaveNewsComment takes the comment text and a badgeId as plain arguments, unlike
      /// leavePageComment and the review operations, which wrap their input in a request object.
      /// </summary>
      LeaveNewsCommentResponse leaveNewsComment(string sessionId, int userId, int newsId, string text, int badgeId);
      LikeNewsCommentResponse likeNewsComment(string sessionId, int userId, int newsCommentId);
      LikeNewsCommentResponse unlikeNewsComment(string sessionId, int userId, int newsCommentId);
      ShopLayout getShopLayout(string sessionId, int languageId);
      THashSet<ComicsSingleFriendRecommendation> getComicsSingleFriendRecommendations(string sessionId, int userId);
      THashSet<SpecialPromotion> getSpecialPromotions(string sessionId);
      /// <summary>
      /// The in-app purchase starts from a userId and an int priceCategoryId, while cancel and
      /// commit identify the transaction only by its string transactionId; commit also carries a
      /// PaymentReceipt.
      /// </summary>
      PaymentTransaction beginInAppTransaction(string sessionId, int userId, int priceCategoryId);
      void cancelInAppTransaction(string sessionId, int userId, string transactionId);
      PaymentTransaction commitInAppTransaction(string sessionId, int userId, string transactionId, PaymentReceipt receipt);
      GetUserFeedResponse getUserFeed(string sessionId, int userId, int count);
      List<LeaderboardItem> getLeaderboard(string sessionId, int userId);
      void markHiddenObjectAsFound(string sessionId, int userId, int hiddenObjectId);
      THashSet<Achievement> getAvailableAchievements(string sessionId, int userId);
      THashSet<Achievement> getNotViewedAchievements(string sessionId, int userId);
      void markAchievementAsViewed(string sessionId, int userId, int achievementId);
      GetAllFriendsResponse getAllFriends(string sessionId, int userId);
      void removeFriend(string sessionId, int userId, int friendId);
      FriendshipRequest sendFriendshipRequest(string sessionId, int userId, int friendId);
      void cancelFriendshipRequest(string sessionId, int userId, int requestId);
      void acceptFriendshipRequest(string sessionId, int userId, int requestId);
      void rejectFriendshipRequest(string sessionId, int userId, int requestId);
      /// <summary>
      /// This method takes a List&lt;int&gt;, so duplicate ids can reach the implementation, unlike
      /// markViewedSupportMessages, which takes a THashSet&lt;int&gt;.
      /// </summary>
      void markFriendshipNotificationAsViewed(string sessionId, int userId, List<int> notificationIds);
      SearchResult search(string sessionId, string pattern, List<SearchCategory> categories);
      List<SupportMessage> getSupportMessages(string sessionId, int userId);
      void markViewedSupportMessages(string sessionId, int userId, THashSet<int> ids);
      SupportMessage sendSupportMessage(string sessionId, int userId, SendSupportMessageRequest request);
      List<Bundle> getBundles(string sessionId);
      List<Subscription> getAvailableSubscriptions(string sessionId);
      /// <summary>
      /// purchaseSingle, purchaseSubscription and purchaseBundle each return a PaymentTransaction,
      /// and cancelPaymentTransaction and commitPaymentTransaction below take no userId, unlike the
      /// in-app cancel and commit above.
      /// </summary>
      PaymentTransaction purchaseSingle(string sessionId, int userId, int localizedSingleId, int localizedSeriesId, int priceCategoryId);
      PaymentTransaction purchaseSubscription(string sessionId, int userId, SubscriptionIdentity identity, int priceCategoryId);
      PaymentTransaction purchaseBundle(string sessionId, int userId, int bundleId, int priceCategoryId);
      void cancelPaymentTransaction(string sessionId, string transactionId);
      PaymentTransaction commitPaymentTransaction(string sessionId, string transactionId, PaymentReceipt receipt);
      /// <summary>
      /// connectGameAccount takes a string code and returns the same GamePlayerInfo type that
      /// getGamePlayerInfo returns for the user.
      /// </summary>
      GamePlayerInfo connectGameAccount(string sessionId, int userId, string code);
      GamePlayerInfo getGamePlayerInfo(string sessionId, int userId);
    }
  }
}
