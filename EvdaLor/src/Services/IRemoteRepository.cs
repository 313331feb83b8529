using System.Collections.Generic;
using EvdaLor.API;
using EvdaLor.DataModel;
using EvdaLor.Models;
using Thrift.Collections;
using Achievement = EvdaLor.DataModel.Achievement;
using Bundle = EvdaLor.DataModel.Bundle;
using Friend = EvdaLor.DataModel.Friend;
using FriendAction = EvdaLor.DataModel.FriendAction;
using News = EvdaLor.DataModel.News;
using PageComment = EvdaLor.DataModel.PageComment;
using Subscription = EvdaLor.DataModel.Subscription;
using SubscriptionType = EvdaLor.DataModel.SubscriptionType;
using SupportMessage = EvdaLor.DataModel.SupportMessage;

namespace EvdaLor.Services
{
    /// <summary>
    /// Synchronous server calls; each Response carries success or error information.
    /// </summary>
    internal interface IRemoteRepository
    {
        /// <summary>
        /// Links a social login to the user.
        /// </summary>
        Response AttachLogin(int userId, string socialId, string socialToken, AuthType authType);

        Response AttachLogin(string email, string password);

        /// <summary>
        /// Unlinks the login of the given auth type.
        /// </summary>
        Response DetachLogin(AuthType authType);

        Response<MyUserData> GetMyProfile();

        /// <summary>
        /// Field-level errors come back in DataWithErrors.
        /// </summary>
        Response<DataWithErrors<MyUserData>> UpdateProfile(MyUserData data);

        /// <summary>
        /// data is needed for Image and may be left null for BelmeMex.
        /// </summary>
        Response<AvatarData> UpdateAvatar(AvatarSource source, byte[] data = null);

        /// <summary>
        /// The returned int is the recovery id used by the two calls that follow.
        /// </summary>
        Response<int> PasswordRecoveryRequest(string email);

        Response ChangeEmail(string password, string email);

        Response ChangePassword(string oldPassword, string newPassword);

        Response PasswordRecoveryValidateCode(int recoveryId, string code);

        /// <summary>
        /// Takes the same id and code that passed PasswordRecoveryValidateCode.
        /// </summary>
        Response PasswordRecoveryUpdatePassword(int recoveryId, string code, string password);

        Response UpdateBage(int bageId);

        Response UpdateSkin(int skinId);

        Response<List<UserBadge>> GetAllBages();

        Response<List<UserSkin>> GetAllSkins();

        // Get achievements witch not customers client version
        Response<List<Achievement>> GetMyAchievements();

        /// <summary>
        /// Only achievements the client has not consumed yet; ConsumeAchievement marks one as seen.
        /// </summary>
        Response<List<Achievement>> GetNewAchievements();

        Response<List<Achievement>> GetUserAchievements(int userId);

        Response ConsumeAchievement(Achievement achievement);

        Response<List<FriendAction>> GetFriendsActions(int count);

        Response<List<LeaderBoardRow>> GetLeaderBoard(int count);

        // Getting identities for all content items on server
        // response has no information about versions, because service
        // returns always has all changes in versions
        // if identity was added, just download it, if was changed client should
        // ChangeId series id, then Remove sinlge.SeriesId which not in Series.SingleIds
        // and finally Add singles which were added to this series
        // through singles ids
        Response<THashSet<Identity>> GetAllSeries();

        /// <summary>
        /// Returns the identity set of singles for one series.
        /// </summary>
        Response<THashSet<Identity>> GetAllSingles(int seriesId);


        // return user data, which purchased
        Response<GetLibraryResponse> GetUserLibrary();

        /// <summary>
        /// Pass only ids that are new or changed, from GetAllSeries or GetAllSingles.
        /// </summary>
        Response<IEnumerable<Series>> GetSeriesDetails(THashSet<int> ids);

        Response<IEnumerable<Single>> GetSinglesDetails(THashSet<int> ids);

        // возвращает статус прочитанности и данные о хидден объектах для конкетной книги
        Response<ReadingState> GetSingleReadingState(int singleId);

        // Return fulhly pages and hiddenObjects of single contents
        Response<List<PurchasedSingleContent>> GetSinglesContent(IEnumerable<int> singleId);

        /// <summary>
        /// False when the server did not accept the state.
        /// </summary>
        bool SendSingleReadingState(ReadingState readingState);

        // data for hidden object witch was consumed by client
        Response ConsumeHiddenObject(int hiddenObjectId);


        /// <summary>
        /// searchType picks what kind of items to search.
        /// </summary>
        Response<SearchResult> Search(string pattern, SearchType searchType);

        // other data & methods
        Response<List<InApp>> GetInApps();
        Response<List<Bundle>> GetAllBundles();
        Response<List<Subscription>> GetSubscriptions();

        // Purcasing
        Response<PaymentTransaction> PurchaseSingle(int singleId, int seriesId, int inappId);

        Response<PaymentTransaction> PurchaseSubscription(SubscriptionType type, int seriesId, int inAppId);

        Response<PaymentTransaction> PurchaseBundle(int bundleId, int inAppId);


        /// <summary>
        /// Confirms the payment with the store validation token; nativePaymentId is optional.
        /// </summary>
        Response<PaymentTransaction> CommitPaymentTransaction(string transactionId, string validationToken,
            string nativePaymentId = null);

        /// <summary>
        /// Closes a transaction that was not paid.
        /// </summary>
        Response CancelPaymentTransaction(string transactionId);
        // end Purasing

        Response<List<News>> GetNewsList(int offset, int count);

        /// <summary>
        /// localizedSingleId is null for reviews of the whole series.
        /// </summary>
        Response<ReviewList> GetReviewsList(int localizedSeriesId, int? localizedSingleId, int offset, int count,
            SortType sortType);

        Response<Review> GetMyReview(int localizedSeriesId, int? localizedSingleId);
        Response<RatingData> SendMyReview(Review review);

        Response<List<Comment>> GetNewsComments(News news, int offset, int count, SortType sortType);

        Response SendMyComment(News news, Comment comment);

        /// <summary>
        /// Fetches in bulk by id, and the result is keyed by that id.
        /// </summary>
        Response<Dictionary<int, Review>> GetSeriesReviews(List<int> ids);

        Response<Dictionary<int, Review>> GetSingleReviews(List<int> ids);

        Response<Dictionary<int, Comment>> GetNewsComments(List<int> ids);

        Response<Dictionary<int, News>> GetNews(List<int> ids);

        Response<Review> LikeReview(Review review);

        Response<Comment> LikeComment(Comment review);

        Response<News> LikeNews(News news);

        Response<List<PageComment>> GetPageComments(int singleId, int[] pageNumbers);
        Response<Dictionary<int, PageComment>> GetPageComments(List<int> commentId);
        /// <summary>
        /// Writes one comment on one page.
        /// </summary>
        Response<PageComment> WritePageComment(int seriesId, int singleId, int pageNumber, string text, int badgeId);

        /// <summary>
        /// Takes comment ids, not objects.
        /// </summary>
        Response MarkPageCommentsAsViewed(List<int> commentIds);

        /// <summary>
        /// The layout is per language.
        /// </summary>
        Response<ShopLayout> GetShopLauyout(int langualgeId);

        Response<IEnumerable<ComicsSingleFriendRecommendation>> GetFriendRecomendationInfo();

        Response<IEnumerable<SpecialPromotion>> GetFeatured();

        // Friendship
        Response<List<Friend>> GetAllFriends(int selfId);

        Response RemoveFriend(int friendId);

        /// <summary>
        /// Returns the request; its id is what cancel, accept and reject take.
        /// </summary>
        Response<FriendshipRequest> SendRequestTo(int friendId);

        Response CancelRequestTo(int requestId);

        Response AcceptRequestFrom(int requestId);

        Response RejectRequestFrom(int requestId);

        Response MarkAsViewed(List<int> notificationIds);
        // End Friendship

        // mailings
        Response SetNotificationToSeries(int seriesId, bool notify);

        // item1 - id, item2 - notify
        Response SetNotificationToSeries(List<System.Tuple<int, bool>> notifyState);

        /// <summary>
        /// The ids of the series with notifications turned on.
        /// </summary>
        Response<List<int>> GetSeriesNotifications();

        Response<bool> GetNewsLatterSubscription();

        Response SetNewsLetterSubscription(bool subscribe);
        // end mailings


        // Support
        Response<List<SupportMessage>> GetSupportMessages();

        /// <summary>
        /// Marks the given messages as read.
        /// </summary>
        Response MarkSuppartMessagesAsViewed(IEnumerable<SupportMessage> messages);

        Response<SupportMessage> SendSuppartMessage(string text);
        // end Support

        Response<GameUserInfo> GetGameUserInfo();

        Response<GameUserInfo> ConnectGameAccount(string code);
    }
}
