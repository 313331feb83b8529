/*
 * Maps the app's repository interfaces (series, shop, settings, reviews, news, page comments,
 * social, notifications, support and game center) onto calls of an API client. Each method builds
 * a lambda that invokes one client operation and hands it to the injected network service's
 * SendRequest, which supplies the client and session id, and for three-argument lambdas the user
 * id. The returned response is then mapped with Convert, usually turning API types into DataModel
 * types. Calls whose answer carries its own Success flag are checked in two steps, so a
 * server-side refusal becomes a localized error. Some methods return on empty input without a
 * request, and the Like methods and SendMyComment write server values back into the objects passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Collections;
using EvdaLor.API;
using EvdaLor.Models;
using Xamarin.Forms;
using EvdaLor.Localization;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using Plugin.Media.Abstractions;

namespace EvdaLor.Services
{
	/// <summary>
	/// Holds no state besides the network service. Each method issues one request, or none for
	/// empty input, and returns its response. Methods can be called in any order, except where one
	/// takes an id that another returned.
	/// </summary>
	internal class RemoteRepository : IRemoteRepository
	{
		/// <summary>
		/// Every request goes through this service. The lambdas get the client, session id and user
		/// id from it, not from this class.
		/// </summary>
		readonly INetworkService networkService;

        public RemoteRepository(INetworkService networkService)
		{
            this.networkService = networkService;
		}

        #region IRemoteRepository implementation

        /// <summary>
        /// The parameterless Convert yields a Response of the same payload type,
        /// THashSet&lt;Identity&gt;, without mapping any items.
        /// </summary>
        public Response<THashSet<Identity>> GetAllSeries()
        {
            return networkService
                .SendRequest<THashSet<Identity>>((client, sesionId) => client.loadAvailableSeries(sesionId), "GetAllSeries")
                .Convert();
        }

        /// <summary>
        /// seriesId is captured by the lambda and sent together with the session id.
        /// </summary>
        public Response<THashSet<Identity>> GetAllSingles(int seriesId)
        {
            return networkService
                .SendRequest<THashSet<Identity>>((client, sesionId) => client.loadAvailableComics(sesionId, seriesId), "GetAllSingles")
                .Convert();
        }
        
        /// <summary>
        /// Uses the three-argument lambda, so the library is loaded for the user id supplied by the
        /// network service rather than an id passed by the caller.
        /// </summary>
        public Response<GetLibraryResponse> GetUserLibrary()
        {
            return networkService
                .SendRequest<GetLibraryResponse>((client, sesionId, userId) => client.getUserLibrary(sesionId, userId), "GetUserLibrary",  true)
                .Convert();
        }

        /// <summary>
        /// The Select mapping ComicsSeriesDetails to DataModel.Series is lazy: it runs only when
        /// the caller enumerates the result, so conversion errors surface there and not here.
        /// </summary>
        public Response<IEnumerable<DataModel.Series>> GetSeriesDetails(THashSet<int> ids)
        {
            return networkService
                .SendRequest<THashSet<ComicsSeriesDetails>>((client, sesionId) => client.loadSeriesDetails(sesionId, ids), "GetSeriesDetails")
                .Convert(set => set.Select(s => s.Convert()));
        }

        /// <summary>
        /// Same lazy per-item conversion as GetSeriesDetails, for single details.
        /// </summary>
        public Response<IEnumerable<DataModel.Single>> GetSinglesDetails(THashSet<int> ids)
        {
            return networkService
                .SendRequest<THashSet<ComicsSingleDetails>>((client, sesionId) => client.loadSingleDetails(sesionId, ids), "GetSinglesDetails")
                .Convert(set => set.Select(s => s.Convert()));
        }

        /// <summary>
        /// Loads the current user's progress for one single and converts it into a
        /// DataModel.ReadingState.
        /// </summary>
        public Response<DataModel.ReadingState> GetSingleReadingState(int singleId)
        {
            return networkService
                .SendRequest<ComicsReadingProgress>((client, sessionId, userId) => client.getReadingProgress(sessionId, userId, singleId), "GetSingleReadingState", true)
                .Convert(p => p.Convert());
        }

        /// <summary>
        /// The caller's ids are copied into a THashSet for the request. The results are
        /// materialized with ToList, unlike the lazy details calls above.
        /// </summary>
        public Response<List<DataModel.PurchasedSingleContent>> GetSinglesContent(IEnumerable<int> singleId)
        {
            return networkService
                .SendRequest<List<ComicsSingleContent>>((client, sessionId, userId) => client.getSinglesContent(sessionId, userId, new THashSet<int>(singleId)), "GetSinglesContent", true)
                .Convert(all => all.Select(c => c.Convert()).ToList());
        }

        /// <summary>
        /// Only a bool reaches the caller; any error detail in the response is dropped.
        /// </summary>
        public bool SendSingleReadingState(DataModel.ReadingState readingState)
        {
            // Frame stays Frame, Page becomes Page, and every other mode falls through to Scroll.
            // For example, GeneralReadingMode.Scroll, or any member added later, is sent as
            // ReadingMode.Scroll.
            var readingMode = readingState.Mode != GeneralReadingMode.Frame
                ? (readingState.Mode == GeneralReadingMode.Page ? ReadingMode.Page : ReadingMode.Scroll) 
                : ReadingMode.Frame;
            return networkService
                .SendRequest<ComicsReadingProgress>((client, sessionId, userId) => client.updateReadingProgress(sessionId, userId, readingState.LocalizedSingleId, readingState.PageNumber, readingState.FrameNumber, readingMode), "SendSingleReadingState", true)
                .IsSuccess;
        }

        /// <summary>
        /// The client call returns nothing, so the lambda returns null to fit
        /// SendRequest&lt;object&gt;. The caller learns only whether the request succeeded.
        /// </summary>
        public Response ConsumeHiddenObject(int hiddenObjectId)
        {
            return networkService
                .SendRequest<object>((client, sessionId, userId) =>
                {
                    client.markHiddenObjectAsFound(sessionId, userId, hiddenObjectId);
                    return null;
                }, "ConsumeHiddenObject", true)
                .Convert();
        }

        #endregion

        #region ISearchRepository implementation

        /// <summary>
        /// Turns the SearchType flags into a list of API categories. For example, Series | Users
        /// gives [Series, Users], and all three flags give [Series, Single, Users].
        /// </summary>
        public Response<SearchResult> Search(string pattern, SearchType searchType)
        {
            var serchTypeList = new List<SearchCategory>();
            if (searchType.HasFlag(SearchType.Series))
                serchTypeList.Add(SearchCategory.Series);
            if (searchType.HasFlag(SearchType.Singles))
                serchTypeList.Add(SearchCategory.Single);
            if (searchType.HasFlag(SearchType.Users))
                serchTypeList.Add(SearchCategory.Users);
            // With no recognized flag set, the method never contacts the server;
            // SearchResult.Empty() is wrapped directly in a Response.
            if (serchTypeList.Count == 0)
                return new Response<SearchResult>(SearchResult.Empty());
            return networkService.SendRequest((client, sesionId) => client.search(sesionId, pattern, serchTypeList), "Search")
                .Convert(r => r.Convert());
        }

        #endregion

        #region IShopRepostory implementation

        /// <summary>
        /// Opens a purchase of one single and returns the PaymentTransaction from the answer. Like
        /// several other payment and account calls here, it passes -1 as the last argument to
        /// SendRequest.
        /// </summary>
        public Response<PaymentTransaction> PurchaseSingle(int singleId, int seriesId, int inappId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.purchaseSingle(sessionId, userId, singleId, seriesId, inappId) , "PurchaseSingle", true, -1)
                .Convert();
        }

        /// <summary>
        /// Builds the SubscriptionIdentity from the converted subscription type and the localized
        /// series id before the request.
        /// </summary>
        public Response<PaymentTransaction> PurchaseSubscription(DataModel.SubscriptionType type, int seriesId, int inAppId)
        {
            var identity = new SubscriptionIdentity();
            identity.Type = type.Convert();
            identity.LocalizedSeriesId = seriesId;
            return networkService.SendRequest((client, sessionId, userId) => client.purchaseSubscription(sessionId, userId, identity, inAppId), "PurchaseSubscription", true, -1)
                .Convert();
        }

        /// <summary>
        /// Same shape as PurchaseSingle, identified by bundle id and in-app id.
        /// </summary>
        public Response<PaymentTransaction> PurchaseBundle(int bundleId, int inAppId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.purchaseBundle(sessionId, userId, bundleId, inAppId) , "PurchaseBundle", true, -1)
                .Convert();
        }

        /// <summary>
        /// Completes a transaction opened by one of the Purchase methods and attaches a receipt
        /// naming the platform: iOS when Device.OS is iOS, Android for every other platform. It
        /// uses the session-only lambda, so no user id is sent with the commit.
        /// </summary>
        public Response<PaymentTransaction> CommitPaymentTransaction(string transactionId, string validationToken, string nativePaymentId = null)
        {
            var receipt = new PaymentReceipt();
            receipt.Platform = Device.OS == TargetPlatform.iOS ? Platform.IOS : Platform.ANDROID;
            receipt.ExternalPaymantId = nativePaymentId;
            receipt.ValidationToken = validationToken;
            receipt.ExternalPaymantId = nativePaymentId;

            return networkService.SendRequest((client, sessionId) => client.commitPaymentTransaction(sessionId, transactionId, receipt), "CommitPaymentTransaction", -1)
                .Convert();
        }

        /// <summary>
        /// Cancels by transaction id; only success or failure reaches the caller.
        /// </summary>
        public Response CancelPaymentTransaction(string transactionId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.cancelInAppTransaction(sessionId, userId, transactionId), "CancelPaymentTransaction", true, -1)
                .Convert();
        }

        /// <summary>
        /// Each price category from the answer is converted into a DataModel.InApp, and the result
        /// is materialized as a list.
        /// </summary>
        public Response<List<DataModel.InApp>> GetInApps()
        {
            return networkService.SendRequest((client, sessionId) => client.listPriceCategories(sessionId) , "GetInApps", -1)
                .Convert(set => set.Select(s => s.Convert()).ToList());
        }

        /// <summary>
        /// Subscriptions and bundles are converted as whole collections by their own Convert
        /// extensions, not item by item here.
        /// </summary>
        public Response<List<DataModel.Subscription>> GetSubscriptions()
        {
            return networkService.SendRequest((client, sesionId) => client.getAvailableSubscriptions(sesionId), "GetSubscriptions")
                .Convert(list => list.Convert());
        }

        public Response<List<DataModel.Bundle>> GetAllBundles()
        {
            return networkService
                .SendRequest((client, sessionId) => client.getBundles(sessionId), "GetAllBundles")
                .Convert(res => res.Convert());
        }
        #endregion

        #region ISettingsRepo implementation

        /// <summary>
        /// Links a social profile to the userId given by the caller, through a session-only lambda,
        /// instead of the user id from the network service. A transport failure is passed on as is.
        /// A server answer with Success false becomes a localized message through
        /// ServerErrorMessagesConverter. Only when both checks pass is a plain success returned.
        /// </summary>
        public Response AttachLogin(int userId, string socialId, string socialToken, DataModel.AuthType authType)
        {
            var response = networkService.SendRequest(
                (client, sessionId) => client.attachSocialProfile(sessionId, userId, new AttachSocialProfileRequest(authType.Convert(), socialId, socialToken)),
                "AttachLogin");

            if (!response.IsSuccess)
                return response.Convert();

            if (!response.Content.Success)
                return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));

            return Response.Success();
        }

        /// <summary>
        /// Email variant with the same two-step check, but here the user id comes from the network
        /// service.
        /// </summary>
        public Response AttachLogin(string email, string password)
        {
            var response = networkService.SendRequest((client, sessionId, userId) => client.attachEmail(sessionId, userId, new AttachEmailRequest(email, password)), "AttachLogin", true);
            if (!response.IsSuccess)
                return response.Convert();

            if (!response.Content.Success)
                return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));

            return Response.Success();
        }

        /// <summary>
        /// Removes the profile of the given auth type, with the same transport-then-server check as
        /// AttachLogin.
        /// </summary>
        public Response DetachLogin(DataModel.AuthType authType)
        {
            var response = networkService.SendRequest(
                               (client, sessionId, userId) => client.detachSocialProfile(sessionId, userId, authType.Convert()),
                               "DetachLogin", true);

            if (!response.IsSuccess)
                return response.Convert();

            if (!response.Content.Success)
                return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));

            return Response.Success();
        }

        /// <summary>
        /// Loads the current user's profile and converts it into MyUserData.
        /// </summary>
        public Response<DataModel.MyUserData> GetMyProfile()
        {
            return networkService
                .SendRequest((client, sessionId, userId) => client.getMyProfile(sessionId, userId), "GetMyProfile", true)
                .Convert(resp => resp.Convert());
        }

        /// <summary>
        /// Sends the edited profile. The Profile returned by the server is merged into the caller's
        /// data through UpdateBy and wrapped in DataWithErrors.
        /// </summary>
        public Response<DataWithErrors<DataModel.MyUserData>> UpdateProfile(DataModel.MyUserData data)
        {
            var response = networkService
                .SendRequest((client, sessionId, userId) => client.updateProfile(sessionId, userId, data.Convert()), "UpdateProfile", true);
            
                var result = response.Convert(c => new DataWithErrors<DataModel.MyUserData>(data.UpdateBy(c.Profile)));
            // A transport success can still carry a server refusal. In that case a localized
            // reason is added to Errors: NICKNAME_IN_USE gets its own message, and every other
            // error code gets the generic update-profile message.
            if (response.IsSuccess && !response.Content.Success)
            {
                switch (response.Content.Error)
                {
                    case UpdateProfileError.NICKNAME_IN_USE:
                        result.Data.Errors.Add(AppResources.ProfileErrorNicknameInUse);
                        break;
                    default:
                        result.Data.Errors.Add(AppResources.ServerErrorUpdateProfile);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// For AvatarSource.Image, the given bytes are sent with source PHONE. Every other source
        /// sends SERVER and ignores data, so data can stay null there.
        /// </summary>
        public Response<DataModel.AvatarData> UpdateAvatar(AvatarSource source, byte[] data = null)
        {
            var request = new UpdateAvatarRequest();
            if (source == AvatarSource.Image)
            {
                request.Avatar = data;
                request.AvatarSource = API.AvatarSource.PHONE;
            }
            else
                request.AvatarSource = API.AvatarSource.SERVER;

            return networkService.SendRequest((client, sessionId, userId) => client.updateAvatar(sessionId, userId, request), "UpdateAvatar", true)
                .Convert(r => r.Convert());
        }

        /// <summary>
        /// First step of password recovery. A server answer with Success false becomes the
        /// UserNotFound error; otherwise the RecoveryId is returned. That id is what
        /// PasswordRecoveryValidateCode and PasswordRecoveryUpdatePassword take as recoveryId.
        /// </summary>
        public Response<int> PasswordRecoveryRequest(string email)
        {
            var response = networkService.SendRequest((client, sessionId) => client.requestPasswordRecovery(sessionId, email), "PasswordRecoveryRequest", -1);
            if (response.IsSuccess && !response.Content.Success)
                return Response.Error<int>(AppResources.UserNotFound);
            return response.Convert(resp => resp.RecoveryId);
        }

        /// <summary>
        /// A transport failure or a server success is passed through Convert unchanged. Only a
        /// server-side refusal is mapped to a localized message.
        /// </summary>
        public Response ChangeEmail(string password, string email)
        {
            var response = networkService.SendRequest((client, sessionId, userId) => client.changeEmail(sessionId, userId, new ChangeEmailRequest(password, email)), "ChangeEmail", true, -1);
            if (!response.IsSuccess || response.Content.Success)
                return response.Convert();
            return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));
        }

        /// <summary>
        /// Same result handling as ChangeEmail, with old and new password in one request.
        /// </summary>
        public Response ChangePassword(string oldPassword, string newPassword)
        {
            var response = networkService.SendRequest((client, sessionId, userId) => client.changePassword(sessionId, userId, new ChangePasswordRequest(oldPassword, newPassword)), "ChangePassword", true, -1);
            if (!response.IsSuccess || response.Content.Success)
                return response.Convert();
            return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));
        }

        /// <summary>
        /// Checks the code for a recoveryId from PasswordRecoveryRequest. The session-only lambda
        /// means no user id is sent, and a refused code becomes a localized error.
        /// </summary>
        public Response PasswordRecoveryValidateCode(int recoveryId, string code)
        {
            var response = networkService.SendRequest((client, sessionId) => client.validateRecoveryCode(sessionId, new ValidateRecoveryCodeRequest(recoveryId, code) ), "PasswordRecoveryValidateCode", -1);
            if (!response.IsSuccess || response.Content.Success)
                return response.Convert();
            return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));
        }

        /// <summary>
        /// Last recovery step: the recovery id and the same code are sent again together with the
        /// new password.
        /// </summary>
        public Response PasswordRecoveryUpdatePassword(int recoveryId, string code, string password)
        {
            var response = networkService.SendRequest((client, sessionId) => client.resetLostPassword(sessionId, new ResetLostPasswordRequest(recoveryId, code, password) ), "PasswordRecoveryUpdatePassword", -1);
            if (!response.IsSuccess || response.Content.Success)
                return response.Convert();
            return Response.Error(ServerErrorMessagesConverter.ErrorMessage(response.Content.Error));
        }

        /// <summary>
        /// Like ConsumeHiddenObject, the void client call is wrapped in a lambda that returns null.
        /// </summary>
        public Response UpdateBage(int bageId)
        {
            return networkService
                .SendRequest<object>((client, sessionId, userId) =>
                {
                    client.changeCurrentBadge(sessionId, userId, bageId);
                    return null;
                }, "UpdateBage", true)
                .Convert();
        }

        /// <summary>
        /// Same null-returning wrapper, for the current skin.
        /// </summary>
        public Response UpdateSkin(int skinId)
        {
            return networkService
                .SendRequest<object>((client, sessionId, userId) =>
                {
                    client.changeCurrentSkin(sessionId, userId, skinId);
                    return null;
                }, "UpdateSkin", true)
                .Convert();
        }

        /// <summary>
        /// Badges and skins are fetched with the session id only; each item is converted and
        /// collected into a list.
        /// </summary>
        public Response<List<DataModel.UserBadge>> GetAllBages()
        {
            return networkService
                .SendRequest((client, sessionId) => client.getBadges(sessionId), "GetAllBages")
                .Convert(r => r.Select(b => b.Convert()).ToList());
        }

        public Response<List<DataModel.UserSkin>> GetAllSkins()
        {
            return networkService
                .SendRequest((client, sessionId) => client.getSkins(sessionId), "GetAllSkins")
                .Convert(r => r.Select(b => b.Convert()).ToList());
        }

        /// <summary>
        /// Achievements of the current user, converted as a whole set.
        /// </summary>
        public Response<List<DataModel.Achievement>> GetMyAchievements()
        {
            return networkService
                .SendRequest((client, sesionId, userId) => client.getAvailableAchievements(sesionId, userId), "GetMyAchievements", true)
                .Convert(set => set.Convert());
        }

        public Response<List<DataModel.Achievement>> GetNewAchievements()
        {
            return networkService
                .SendRequest((client, sesionId, userId) => client.getNotViewedAchievements(sesionId, userId), "GetNewAchievements", true)
                .Convert(set => set.Convert(true));
        }

        /// <summary>
        /// Achievements of another user, whose userId is passed explicitly through a session-only
        /// lambda and converted with onlyUnlocked set.
        /// </summary>
        public Response<List<DataModel.Achievement>> GetUserAchievements(int userId)
        {
            return networkService
                .SendRequest((client, sesionId) => client.getAvailableAchievements(sesionId, userId), "GetUserAchievements")
                .Convert(set => set.Convert(onlyUnlocked: true));
        }

        /// <summary>
        /// Marks one achievement as viewed by its Id; only success or failure comes back.
        /// </summary>
        public Response ConsumeAchievement(DataModel.Achievement achievement)
        {
            return networkService
                .SendRequest<object>((client, sessionId, userId) =>
                {
                    client.markAchievementAsViewed(sessionId, userId, achievement.Id);
                    return null;
                }, "ConsumeAchievement", true)
                .Convert();
      
        }

        /// <summary>
        /// count is sent with the feed request. Only the Actions of the returned feed are
        /// converted; other feed fields are dropped.
        /// </summary>
        public Response<List<DataModel.FriendAction>> GetFriendsActions(int count)
        {
            return networkService
                .SendRequest((client, sessionId, userId) => client.getUserFeed(sessionId, userId, count), "GetFriendsActions", true)
                .Convert(feed => feed.Actions.Select(i => i.Convert()).ToList());
        }

        /// <summary>
        /// Unlike the other three-argument lambdas here, this call passes false as the flag to
        /// SendRequest.
        /// </summary>
        public Response<List<DataModel.LeaderBoardRow>> GetLeaderBoard(int count)
        {
            return networkService
                .SendRequest((client, sessionId, userId) => client.getLeaderboard(sessionId, userId), "GetLeaderBoard", false)
                .Convert(set => set.Select(i => i.Convert()).ToList());
        }
        #endregion

        #region IReviewsRepository implementation

        /// <summary>
        /// Loads series reviews when localizedSingleId is null, otherwise reviews of that single.
        /// NewReview sorts by NEWEST and any other SortType by MOST_POPULAR, and offset and count
        /// are forwarded as given.
        /// </summary>
        public Response<DataModel.ReviewList> GetReviewsList(int localizedSeriesId, int? localizedSingleId, int offset, int count, SortType sortType)
        {
            var sort = sortType == SortType.NewReview ? UserReviewsSortingType.NEWEST : UserReviewsSortingType.MOST_POPULAR;
            if (localizedSingleId == null)
            {
                return networkService
                    .SendRequest((client, sessionId) => client.listSeriesReviews(sessionId, localizedSeriesId, offset, count, sort), "GetReviewsList")
                    .Convert(r => r.Convert());
            }
            else
            {
                return networkService
                    .SendRequest((client, sessionId) => client.listSingleReviews(sessionId, localizedSingleId.Value, offset, count, sort), "GetReviewsList")
                    .Convert(r => r.Convert());
            }
        }

        /// <summary>
        /// The same null test chooses between the user's series review and their single review.
        /// </summary>
        public Response<DataModel.Review> GetMyReview(int localizedSeriesId, int? localizedSingleId)
        {
            if (localizedSingleId == null)
            {
                return networkService
                    .SendRequest((client, sessionId, userId) => client.getMySeriesReview(sessionId, userId, localizedSeriesId), "GetMyReview", true)
                    .Convert(r => r.Convert());
            }
            else
            {
                return networkService
                    .SendRequest((client, sessionId, userId) => client.getMySingleReview(sessionId, userId, localizedSingleId.Value), "GetMyReview", true)
                    .Convert(r => r.Convert());
            }
        }

        /// <summary>
        /// The review's own LocalizedSingleId picks both the endpoint and the request builder. Only
        /// the NewRating from the answer, converted, reaches the caller.
        /// </summary>
        public Response<DataModel.RatingData> SendMyReview(DataModel.Review review)
        {
            if (review.LocalizedSingleId == null)
            {
                return networkService
                    .SendRequest((client, sessionId, userId) => client.leaveSeriesReview(sessionId, userId, review.ToLeaveSeriesReviewRequest()), "SendMyReview", true)
                    .Convert(r => r.NewRating.Convert());
            }
            else
            {
                return networkService
                    .SendRequest((client, sessionId, userId) => client.leaveSingleReview(sessionId, userId, review.ToLeaveSingleReviewRequest()), "SendMyReview", true)
                    .Convert(r => r.NewRating.Convert());
            }
        }

        #endregion

        #region News

        #region IStaticContentRepository implementation

        /// <summary>
        /// Each news item from the page given by offset and count is converted into a list.
        /// </summary>
        public Response<List<DataModel.News>> GetNewsList(int offset, int count)
        {
            return networkService.SendRequest((client, sessionId) => client.listNews(sessionId, offset, count), "GetNewsList")
                                 .Convert(res => res.Select(c => c.Convert()).ToList());
        }

        /// <summary>
        /// The sort mapping mirrors GetReviewsList. Only the Comments of the answer are converted.
        /// </summary>
        public Response<List<DataModel.Comment>> GetNewsComments(DataModel.News news, int offset, int count, SortType sortType)
        {
            var sort = sortType == SortType.NewReview ? NewsCommentsSortingType.NEWEST : NewsCommentsSortingType.MOST_POPULAR;
            return networkService.SendRequest((client, sessionId) => client.listNewsComments(sessionId, news.Id, offset, count, sort), "GetNewsComments")
                                 .Convert(res => res.Comments.Select(c => c.Convert()).ToList());
                
        }

        /// <summary>
        /// Fetches comments by id and keys the result by each comment's Id. An empty id list
        /// returns an empty dictionary without any request.
        /// </summary>
        public Response<Dictionary<int, DataModel.Comment>> GetNewsComments(List<int> ids)
        {
            if (ids.Count == 0)
                return Response.Success<Dictionary<int, DataModel.Comment>>(new Dictionary<int, DataModel.Comment>());
            return networkService.SendRequest((client, sessionId) => client.getNewsComments(sessionId, ResponseExtensions.ToSet(ids)), "GetNewsComments")
                                 .Convert(set => set.ToDictionary(item => item.Id, item => item.Convert()));

        }

        /// <summary>
        /// Same empty-input handling and Id keying as GetNewsComments(List&lt;int&gt;), for news
        /// items.
        /// </summary>
        public Response<Dictionary<int, DataModel.News>> GetNews(List<int> ids)
        {
            if (ids.Count == 0)
                return Response.Success(new Dictionary<int, DataModel.News>());
            return networkService.SendRequest((client, sessionId) => client.getNews(sessionId, ResponseExtensions.ToSet(ids)), "GetNews")
                                 .Convert(set => set.ToDictionary(item => item.Id, item => item.Convert()));
        }

        /// <summary>
        /// Same empty-input handling and Id keying, for series reviews.
        /// </summary>
        public Response<Dictionary<int, DataModel.Review>> GetSeriesReviews(List<int> ids)
        {
            if(ids.Count == 0)
                return Response.Success(new Dictionary<int, DataModel.Review>());
            
            return networkService.SendRequest((client, sessionId) => client.getSeriesReviews(sessionId, ResponseExtensions.ToSet(ids)), "GetSeriesReviews")
                                 .Convert(set => set.ToDictionary(item => item.Id, item => item.Convert()));
        }

        /// <summary>
        /// Same empty-input handling and Id keying, for single reviews.
        /// </summary>
        public Response<Dictionary<int, DataModel.Review>> GetSingleReviews(List<int> ids)
        {
            if(ids.Count == 0)
                return Response.Success(new Dictionary<int, DataModel.Review>());
            
            return networkService.SendRequest((client, sessionId) => client.getSingleReviews(sessionId, ResponseExtensions.ToSet(ids)), "GetSingleReviews")
                                 .Convert(set => set.ToDictionary(item => item.Id, item => item.Convert()));
        }

        #endregion

        #region IStaticContentWriter implementation

        /// <summary>
        /// Posts the comment text with the id of the comment's badge. If the answer is missing or
        /// unsuccessful, a failed request is passed through, and otherwise the generic news-comment
        /// error is returned. On success, the news item's CommentsCount is overwritten with the
        /// server's count, which changes the caller's object.
        /// </summary>
        public Response SendMyComment(DataModel.News news, DataModel.Comment comment)
        {

            var response = networkService.SendRequest((client, sessionId, userId) => client.leaveNewsComment(sessionId, userId, news.Id, comment.Text, comment.Badge.Id), "SendMyComment", true);
            if (response.Content == null || !response.Content.Success)
            {
                if(!response.IsSuccess)
                    return response.Convert();
                return Response.Error(AppResources.ServerErrorNewsComment);
            }
            news.CommentsCount = response.Content.CommentsCount;
                
            return Response.Success();
        }

        /// <summary>
        /// Toggles a like. The endpoint is chosen by LocalizedSingleId (single or series) and by
        /// IsLiked: unlike when already liked, like otherwise. On success, Power and IsLiked are
        /// copied from the answer into the passed review, so a second call undoes the first.
        /// </summary>
        public Response<DataModel.Review> LikeReview(DataModel.Review review)
        {
            var result = review.LocalizedSingleId != null ? 
                networkService.SendRequest((client, sessionId, userId) => review.IsLiked ? client.unlikeSingleReview(sessionId, userId, review.Id) : client.likeSingleReview(sessionId, userId, review.Id), "LikeReview", true)
                                                      .Convert(r => r.Convert()) :
                networkService.SendRequest((client, sessionId, userId) => review.IsLiked ? client.unlikeSeriesReview(sessionId, userId, review.Id) : client.likeSeriesReview(sessionId, userId, review.Id), "LikeReview", true)
                                     .Convert(r => r.Convert());

            if (result.IsSuccess)
            {
                review.Power = result.Data.Power;
                review.IsLiked = result.Data.IsLiked;
            }
            return result;
        }

        /// <summary>
        /// Same toggle for a news comment, writing Power and IsLiked back into it.
        /// </summary>
        public Response<DataModel.Comment> LikeComment(DataModel.Comment comment)
        {
            var result = comment.IsLiked ?
                networkService.SendRequest((client, sessionId, userId) => client.unlikeNewsComment(sessionId, userId, comment.Id), "LikeComment", true)
                              .Convert(r => r.Convert()) :
                networkService.SendRequest((client, sessionId, userId) => client.likeNewsComment(sessionId, userId, comment.Id), "LikeComment", true)
                              .Convert(r => r.Convert());
            
            if (result.IsSuccess)
            {
                comment.Power = result.Data.Power;
                comment.IsLiked = result.Data.IsLiked;
            }
            return result;
        }

        /// <summary>
        /// Same toggle for a news item, writing back LikeCount instead of Power.
        /// </summary>
        public Response<DataModel.News> LikeNews(DataModel.News news)
        {
            var result = news.IsLiked ?
                 networkService.SendRequest((client, sessionId, userId) => client.unlikeNews(sessionId, userId, news.Id), "LikeNews", true)
                               .Convert(r => r.Convert()) :
                 networkService.SendRequest((client, sessionId, userId) => client.likeNews(sessionId, userId, news.Id), "LikeNews", true)
                               .Convert(r => r.Convert());
            
            if (result.IsSuccess)
            {
                news.LikeCount = result.Data.LikeCount;
                news.IsLiked = result.Data.IsLiked;
            }
            return result;
        }
        #endregion

        #region IPageCommentsRepository implementation

        /// <summary>
        /// Duplicate page numbers are removed before the set is built; for example, pages [3, 3, 5]
        /// are sent as {3, 5}.
        /// </summary>
        public Response<List<DataModel.PageComment>> GetPageComments(int singleId, int[] pageNumbers)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.getPageComments(sessionId, userId, singleId, new THashSet<int>(pageNumbers.Distinct())), "GetPageComments", true)
                .Convert(c => c.Convert());
        }

        /// <summary>
        /// Empty input returns an empty dictionary without a request. Otherwise the converted
        /// comments are keyed by their Id.
        /// </summary>
        public Response<Dictionary<int, DataModel.PageComment>> GetPageComments(List<int> commentId)
        {
            if(commentId.Count == 0)
                return Response.Success(new Dictionary<int, DataModel.PageComment>());
            return networkService.SendRequest((client, sessionId, userId) => client.getPageCommentsByIds(sessionId, userId, new THashSet<int>(commentId.Distinct())), "GetPageComments", true)
                                 .Convert(content => content.Convert().ToDictionary(c => c.Id));
        }

        /// <summary>
        /// The badge is attached only when its id matches neither the Empty nor the SelectButton
        /// badge, so those two leave BadgeId unset in the request.
        /// </summary>
        public Response<DataModel.PageComment> WritePageComment(int seriesId, int singleId, int pageNumber, string text, int badgeId)
        {
            var request = new LeavePageCommentRequest(seriesId, singleId, text, pageNumber);
            if(badgeId != DataModel.UserBadge.Empty.Id &&  badgeId != DataModel.UserBadge.SelectButton.Id)
                request.BadgeId = badgeId;
            var response = networkService.SendRequest((client, sessionId, userId) => client.leavePageComment(sessionId, userId, request), "WritePageComment", true);
            // A transport failure goes through Convert, a server refusal becomes an error with no
            // message, and otherwise the converted comment is returned.
            if(!response.IsSuccess)
                return response.Convert(c => c.Comment.Convert());
            if(!response.Content.Success)
                return Response.Error<DataModel.PageComment>();
            return Response.Success(response.Content.Comment.Convert());
        }

        /// <summary>
        /// Success needs both a transport success and the server's Success flag; anything else
        /// returns a bare error.
        /// </summary>
        public Response MarkPageCommentsAsViewed(List<int> commentIds)
        {
            var request = new MarkViewedPageCommentsRequest(new THashSet<int>(commentIds));
            var response = networkService.SendRequest((client, sessionId, userId) => client.markViewedPageComments(sessionId, userId, request) , "MarkPageCommentsAsViewed", true);
            if(response.IsSuccess && response.Content.Success)
                return Response.Success();
            return Response.Error();
        }
        #endregion
        #endregion

        #region IShopRepository implementation

        /// <summary>
        /// Returns the API ShopLayout for the given language id without conversion.
        /// </summary>
        public Response<ShopLayout> GetShopLauyout(int langualgeId)
        {
            return networkService.SendRequest((client, sessionId) => client.getShopLayout(sessionId, langualgeId), "GetShopLauyout")
                .Convert();
        }

        /// <summary>
        /// Recommendations and promotions stay API types; their sets are only exposed as
        /// IEnumerable.
        /// </summary>
        public Response<IEnumerable<API.ComicsSingleFriendRecommendation>> GetFriendRecomendationInfo()
        {
            return networkService
                .SendRequest((client, sessionId, userId) => client.getComicsSingleFriendRecommendations(sessionId, userId), "GetFriendRecomendationInfo", true)
                .Convert(set => set.AsEnumerable());
        }

        public Response<IEnumerable<SpecialPromotion>> GetFeatured()
        {
            return networkService.SendRequest((client, sessionId) => client.getSpecialPromotions(sessionId), "GetFeatured")
                .Convert(set => set.AsEnumerable());
        }

        #endregion

        #region ISocialRepository implementation

        /// <summary>
        /// selfId is passed to the friend conversion, not to the request. The list itself is loaded
        /// for the user id from the network service.
        /// </summary>
        public Response<List<DataModel.Friend>> GetAllFriends(int selfId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.getAllFriends(sessionId, userId), "GetAllFriends", true)
                                 .Convert(r => r.Convert(selfId));
        }

        public Response RemoveFriend(int friendId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.removeFriend(sessionId, userId, friendId), "RemoveFriend", true)
                                 .Convert();
        }

        /// <summary>
        /// Sends a friendship request to friendId and returns its id and the mapped status.
        /// </summary>
        public Response<FriendshipRequest> SendRequestTo(int friendId)
        {
            // The request status becomes Invited only when the server reports OPEN. Any other
            // status is mapped to Requested.
            return networkService.SendRequest((client, sessionId, userId) => client.sendFriendshipRequest(sessionId, userId, friendId), "SendRequestTo", true)
                                 .Convert(r => new FriendshipRequest{ Id = r.Id, Status = r.Status == API.FriendshipRequestStatus.OPEN ? DataModel.FriendStatus.Invited : DataModel.FriendStatus.Requested});
        }

        /// <summary>
        /// Cancel, accept and reject all act on a request id, not a user id, and return only
        /// success or failure.
        /// </summary>
        public Response CancelRequestTo(int requestId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.cancelFriendshipRequest(sessionId, userId, requestId), "CancelRequestTo", true)
                                 .Convert();
        }

        public Response AcceptRequestFrom(int requestId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.acceptFriendshipRequest(sessionId, userId, requestId), "AcceptRequestFrom", true)
                                 .Convert();
        }

        public Response RejectRequestFrom(int requestId)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.rejectFriendshipRequest(sessionId, userId, requestId), "RejectRequestFrom", true)
                                 .Convert();
        }

        /// <summary>
        /// The notification ids are passed to the client as given, without removing duplicates.
        /// </summary>
        public Response MarkAsViewed(List<int> notificationIds)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.markFriendshipNotificationAsViewed(sessionId, userId, notificationIds), "MarkAsViewed", true)
                                 .Convert();
        }

        #endregion

        #region ISubscribeRepository implementation

        /// <summary>
        /// Sends a settings object that holds only this one series subscription.
        /// </summary>
        public Response SetNotificationToSeries(int seriesId, bool notify)
        {
            var settings = new NotificationSettings();
            settings.SeriesSubscriptions = new THashSet<SeriesSubscription>{ new SeriesSubscription(seriesId, notify) };

            return networkService.SendRequest((client, sesionId, userId) => client.updateNotificationSettings(sesionId, userId, settings), "SetNotificationToSeries", true).Convert();
        }

        /// <summary>
        /// Builds one SeriesSubscription per tuple, with Item1 as the series id and Item2 as the
        /// notify flag; for example, [(4, true), (9, false)] sends two entries. An empty list still
        /// sends a request with an empty set.
        /// </summary>
        public Response SetNotificationToSeries(List<Tuple<int, bool>> notifyState)
        {
            var settings = new NotificationSettings(){SeriesSubscriptions = new THashSet<SeriesSubscription>()};
            foreach (var state in notifyState)
            {
                settings.SeriesSubscriptions.Add(new SeriesSubscription(state.Item1, state.Item2));
            }

            return networkService.SendRequest((client, sesionId, userId) => client.updateNotificationSettings(sesionId, userId, settings), "SetNotificationToSeries", true).Convert();
        }

        /// <summary>
        /// The notification settings are converted into a list of ints by their own Convert
        /// extension.
        /// </summary>
        public Response<List<int>> GetSeriesNotifications()
        {
            return networkService.SendRequest((client, sesionId, userId) => client.getNotificationSettings(sesionId, userId), "GetSeriesNotifications", true).Convert(c => c.Convert());
        }

        /// <summary>
        /// Only the SendMonthlyUpdates flag of the newsletter settings is returned.
        /// </summary>
        public Response<bool> GetNewsLatterSubscription()
        {
            return networkService.SendRequest((client, sessionId, userId) => client.getNewsletterSettings(sessionId, userId), "GetNewsLatterSubscription", true)
                                 .Convert(r => r.SendMonthlyUpdates);
        }

        /// <summary>
        /// Sends newsletter settings with only SendMonthlyUpdates set.
        /// </summary>
        public Response SetNewsLetterSubscription(bool subscribe)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.updateNewsletterSettings(sessionId, userId, new NewsletterSettings(){ SendMonthlyUpdates = subscribe }), "SetNewsLetterSubscription", true).Convert();
        }

        #endregion

        #region ISupportRepository implementation

        /// <summary>
        /// Loads the current user's support messages and converts them as a whole list.
        /// </summary>
        public Response<List<DataModel.SupportMessage>> GetSupportMessages()
        {
            return networkService.SendRequest((client, sesionId, userId) => client.getSupportMessages(sesionId, userId), "GetSupportMessages", true)
                                 .Convert(list => list.Convert());
        }

        /// <summary>
        /// Collects the ids of messages not yet viewed; for example, message 1 (viewed), 2 and 2
        /// again give {2}. If none are left, it returns success without a request.
        /// </summary>
        public Response MarkSuppartMessagesAsViewed(IEnumerable<DataModel.SupportMessage> messages)
        {
            var ids = new THashSet<int>(messages.Where(m => !m.IsViewed).Select(m => m.Id).Distinct());
            if (ids.Count <= 0)
                return Response.Success();
            return networkService.SendRequest((client, sesionId, userId) => client.markViewedSupportMessages(sesionId, userId, ids), "MarkSuppartMessagesAsViewed", true)
                                 .Convert();
        }

        /// <summary>
        /// Wraps the text in a request and returns the message from the answer, converted.
        /// </summary>
        public Response<DataModel.SupportMessage> SendSuppartMessage(string text)
        {
            var request = new SendSupportMessageRequest{ Text = text };
            return networkService.SendRequest((client, sesionId, userId) => client.sendSupportMessage(sesionId, userId, request), "SendSuppartMessage", true)
                                 .Convert(m => m.Convert());
        }

        #endregion

        #region IGameCenterRepository implementation

        /// <summary>
        /// Loads game player info for the current user.
        /// </summary>
        public Response<GameUserInfo> GetGameUserInfo()
        {
            return networkService.SendRequest((client, sessionId, userId) => client.getGamePlayerInfo(sessionId, userId), "GetGameUserInfo", true)
                .Convert(d => d.Convert());
        }

        /// <summary>
        /// Sends the code to connect a game account and returns the resulting player info,
        /// converted.
        /// </summary>
        public Response<GameUserInfo> ConnectGameAccount(string code)
        {
            return networkService.SendRequest((client, sessionId, userId) => client.connectGameAccount(sessionId, userId, code), "ConnectGameAccount", true)
                .Convert(d => d.Convert());
        }

        #endregion
    }
}
