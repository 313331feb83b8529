/*
 * Wraps synchronous remote repository calls for reviews, news, comments, votes, the leaderboard
 * and friend activity in tasks, and adds local side effects to some of the results. Review reads
 * and sends pass the returned rating to the content service, and news pages are stored in the
 * local repository, which also serves them when asked or when the remote call fails. Friend
 * actions go through a batched enrichment: collect ids per object type, fetch page comments first
 * and add their series and single ids, fetch every referenced object once, then attach the objects
 * to each action and mark it valid. The five collaborators are set once in the constructor and
 * shared by every method.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;
using EvdaLor.Utils;
using System.Linq;
using Comment = EvdaLor.DataModel.Comment;
using News = EvdaLor.DataModel.News;

namespace EvdaLor.Services
{
    class SocialService : ISocialService
    {
        readonly IRemoteRepository remoteRepository;
        readonly IContentService contentService;
        readonly IUserService userService;
        readonly ILayoutFactory wigetFactory;
        readonly ILocalRepository localRepository;

        public SocialService(IRemoteRepository remoteRepository, IContentService contentService, 
            IUserService userService, ILayoutFactory wigetFactory, ILocalRepository localRepository)
        {
            this.remoteRepository = remoteRepository;
            this.contentService = contentService;
            this.userService = userService;
            this.wigetFactory = wigetFactory;
            this.localRepository = localRepository;
        }

        /// <summary>
        /// Runs the remote call on a pool thread. Only a successful response updates the stored
        /// rating for the series or single; the response is then cast to the review list the caller
        /// expects, so on failure it is returned without a rating update.
        /// </summary>
        public Task<Response<List<Review>>> GetReviewsAsync(int localizedSeriesId, int? localizedSingleId, int offset, int count, SortType sortType)
        {
            return Task.Run(() =>
            {
                var response = remoteRepository.GetReviewsList(localizedSeriesId, localizedSingleId, offset, count, sortType);

                if (response.IsSuccess)
                {
                    contentService.UpdateRating(response.Data.Rating, localizedSeriesId, localizedSingleId);
                }

                return response.Cast<List<Review>>();
            });
        }

        /// <summary>
        /// On success the response data is the new rating, which is pushed to the content service
        /// under the review's own series and single ids before the response is returned in its
        /// untyped form.
        /// </summary>
        public Task<Response> SendMyReviewAsync(Review review)
        {
            return Task.Run(() =>
            {
                var response = remoteRepository.SendMyReview(review);

                if (response.IsSuccess)
                {
                    contentService.UpdateRating(response.Data, review.LocalizedSeriesId, review.LocalizedSingleId);
                }

                return (Response)response;
            });
        }

        public Task<Response<Review>> GetMyReviewAsync(int localizedSeriesId, int? localizedSingleId)
        {
            return Task.Run(() => remoteRepository.GetMyReview(localizedSeriesId, localizedSingleId));
        }

        public Task<Response<Review>> VoteForReviewAsync(Review review)
        {
            return Task.Run(() => remoteRepository.LikeReview(review));
        }

        /// <summary>
        /// A successful response is replaced by a new success wrapping the enriched list. That
        /// enrichment makes several more remote calls inside the same background task. A failed
        /// response is returned untouched.
        /// </summary>
        public Task<Response<List<FriendAction>>> GetFriendsActionsAsync(int count)
        {
            return Task.Run(() =>
            {
                var response = remoteRepository.GetFriendsActions(count);

                if (response.IsSuccess)
                {
                    return Response.Success(LoadActionsSubData(response.Data));
                }

                return response;
            });
        }

        /// <summary>
        /// Only the remote fetch runs on a pool thread; marking rows happens after the await and
        /// only when the fetch succeeded.
        /// </summary>
        public async Task<Response<List<LeaderBoardRow>>> GetLeaderBoardAsync(int count)
        {
            var response = await Task.Run(() => remoteRepository.GetLeaderBoard(count));

            if (!response.IsSuccess)
            {
                return response;
            }

            // The current user id is read once; each row whose user id matches it gets IsSelf
            // true, and every other row is set to false.
            var u = userService.UserId;
            foreach (var item in response.Data)
            {
                item.IsSelf = item.User.Id == u;
            }

            return response;
        }

        public Task<Response<List<Comment>>> GetCommentsAsync(News news, int offset, int count, SortType sortType)
        {
            return Task.Run(() => remoteRepository.GetNewsComments(news, offset, count, sortType));
        }

        public Task<Response> SendMyCommentAsync(News news, Comment comment)
        {
            return Task.Run(() => remoteRepository.SendMyComment(news, comment));
        }

        public Task<Response<Comment>> VoteForCommentAsync(Comment comment)
        {
            return Task.Run(() => remoteRepository.LikeComment(comment));
        }

        public Task<Response<News>> VoteForNewsAsync(News news)
        {
            return Task.Run(() => remoteRepository.LikeNews(news));
        }

        /// <summary>
        /// With cached set to true the remote repository is never called and the page comes from
        /// local storage only.
        /// </summary>
        public async Task<Response<List<News>>> GetNewsAsync(int offset, int count, bool cached = false)
        {
            if (cached)
            {
                // Local news is sorted newest first by ReleaseDate before paging. For example,
                // offset 10 and count 5 yield the 11th to 15th newest stored items.
                return Response.Success(localRepository.GetAll<News>()
                    .OrderByDescending(n => n.ReleaseDate)
                    .Skip(offset)
                    .Take(count)
                    .ToList());
            }

            var response = await Task.Run(() => remoteRepository.GetNewsList(offset, count));

            // Only a successful, non-empty page is written, so an empty or failed result leaves
            // the local store as it was.
            if (response.IsSuccess && response.Data != null && response.Data.Count > 0)
            {
                localRepository.InsertOrReplaceAll(response.Data);
            }

            // On failure the same newest-first paging is applied to the local store, and the
            // result is wrapped with FromCahce instead of Success.
            return response.IsSuccess ? response : Response
                .FromCahce(localRepository.GetAll<News>()
                    .OrderByDescending(n => n.ReleaseDate)
                    .Skip(offset)
                    .Take(count)
                    .ToList());
        }

        /// <summary>
        /// Mutates the given actions in place and returns the same list, including actions that end
        /// up invalid.
        /// </summary>
        List<FriendAction> LoadActionsSubData(List<FriendAction> actions)
        {
            List<int> seriesIds, singlesIds, newsIds, singleReviewsIds, seriesReviewsIds, commentsIds, pageCommentId;

            FindIdsToRequest(actions, out seriesIds, out singlesIds, out newsIds, out singleReviewsIds, out seriesReviewsIds,
                out commentsIds, out pageCommentId);

            // Page comments are fetched before singles and series because their SeriesId and
            // SingleId must be added to those id lists first. A null Data is replaced with an
            // empty dictionary so later lookups just miss.
            var pageComments = remoteRepository.GetPageComments(pageCommentId).Data ??
                               new Dictionary<int, PageComment>();

            AddPageCommentSingleSeries(pageComments, ref seriesIds, ref singlesIds);

            // Distinct removes ids repeated across actions and page comments, so each single is
            // requested once. The results are keyed by Id for the lookups below.
            var singles = contentService
                .GetSingles(singlesIds.Distinct(), false)
                .ToDictionary(s => s.Id);

            var series = contentService.GetSeries(seriesIds.Distinct()).ToDictionary(s => s.Id);

            // As with page comments, each null Data becomes an empty dictionary, so a failed batch
            // only leaves the affected actions invalid.
            var news = remoteRepository.GetNews(newsIds.Distinct().ToList()).Data ??
                       new Dictionary<int, News>();

            var singleReviews = remoteRepository.GetSingleReviews(singleReviewsIds).Data ??
                                new Dictionary<int, Review>();

            var seriesReviews = remoteRepository.GetSeriesReviews(seriesReviewsIds).Data ??
                                new Dictionary<int, Review>();

            var newsComments = remoteRepository.GetNewsComments(commentsIds).Data ??
                                new Dictionary<int, Comment>();


            // Dispatches on ObjectType. Actions of any other object type are left unchanged.
            foreach (var action in actions)
            {
                if (action.ObjectType == FriendActionObject.Series)
                {
                    PrepareSeries(action, series, seriesReviews);
                    continue;
                }

                if (action.ObjectType == FriendActionObject.Single)
                {
                    PrepareSingle(action, singles, singleReviews, pageComments);
                    continue;
                }

                if (action.ObjectType == FriendActionObject.News)
                {
                    PrepareNews(action, news, newsComments);
                    continue;
                }
            }

            return actions;
        }

        /// <summary>
        /// Makes one pass over the actions. Each action's ObjectId goes to the list for its object
        /// type. ResultId is collected only for Series with Review, Single with Review or
        /// PageComment, and News with Comment results. The lists may hold duplicates.
        /// </summary>
        void FindIdsToRequest(IEnumerable<FriendAction> actions, out List<int> seriesIds, out List<int> singlesIds,
            out List<int> newsIds, out List<int> singleReviewsIds, out List<int> seriesReviewsIds, out List<int> commentsIds, 
            out List<int> pageCommentId)
        {
            seriesIds = new List<int>();
            singlesIds = new List<int>();
            newsIds = new List<int>();
            singleReviewsIds = new List<int>();
            seriesReviewsIds = new List<int>();
            commentsIds = new List<int>();
            pageCommentId = new List<int>();

            foreach (var action in actions)
            {
                if (action.ObjectType == FriendActionObject.Series)
                {
                    seriesIds.Add(action.ObjectId);

                    if (action.ResultType == FriendActionResult.Review)
                    {
                        seriesReviewsIds.Add(action.ResultId);
                    }
                    continue;
                }

                if (action.ObjectType == FriendActionObject.Single)
                {
                    singlesIds.Add(action.ObjectId);

                    if (action.ResultType == FriendActionResult.Review)
                    {
                        singleReviewsIds.Add(action.ResultId);
                    }

                    if (action.ResultType == FriendActionResult.PageComment)
                    {
                        pageCommentId.Add(action.ResultId);
                    }
                    continue;
                }

                if (action.ObjectType == FriendActionObject.News)
                {
                    newsIds.Add(action.ObjectId);

                    if (action.ResultType == FriendActionResult.Comment)
                    {
                        commentsIds.Add(action.ResultId);
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Appends the series and single of every fetched page comment, so objects referenced only
        /// through a page comment are loaded too.
        /// </summary>
        void AddPageCommentSingleSeries(Dictionary<int, PageComment> comments, ref List<int> seriesIds, ref List<int> singleIds) 
        {
            foreach (var comment in comments.Values)
            {
                seriesIds.Add(comment.SeriesId);
                singleIds.Add(comment.SingleId);
            }
        }

        void PrepareSingle(FriendAction action, IReadOnlyDictionary<int, Single> singles,
            IReadOnlyDictionary<int, Review> reviews, IReadOnlyDictionary<int, PageComment> comments)
        {
            // Validity is cleared up front and recomputed only at the end.
            action.IsValid = false;

            Review review = null;
            // The review and page comment checks are independent. The "review not found" message
            // is therefore logged for every action whose result is not a found review, page
            // comment actions included, and the reverse holds for the comment message.
            if (action.ResultType == FriendActionResult.Review && reviews.TryGetValue(action.ResultId, out review))
            {
                action.ActionResult = review;
            }
            else
            {
                Logger.Debug(string.Format("review not found id={0}, singleId = {1}", action.ResultId, action.ObjectId), "PrepareSingle");
            }

            PageComment comment;
            if (action.ResultType == FriendActionResult.PageComment && comments.TryGetValue(action.ResultId, out comment))
            {
                action.ActionResult = comment;
            }
            else
            {
                Logger.Debug(string.Format("comment not found id={0}, singleId = {1}", action.ResultId, action.ObjectId), "PrepareSingle");
            }

            Single single;
            if (singles.TryGetValue(action.ObjectId, out single))
            {
                action.AffectedItem = single;
                // The in-series number uses the review's LocalizedSeriesId when a review was
                // found, else the single's DefaultSeriesId. A review for series 7 gives
                // GetInSeriesNumber(7). Init receives the resulting value's ToString method group,
                // not a string. The widget always uses DefaultSeriesId.
                action.Init(single.GetInSeriesNumber(review?.LocalizedSeriesId ?? single.DefaultSeriesId).ToString);
                action.AffectedWidget = wigetFactory.GetWiget(single, single.DefaultSeriesId);
            }
            else
            {
                Logger.Debug(string.Format("single not found id={0}", action.ObjectId), "PrepareSingle");
            }

            // Valid only when both the single and a review or page comment were found.
            action.IsValid = action.AffectedItem != null && action.ActionResult != null;
        }

        void PrepareSeries(FriendAction action, IReadOnlyDictionary<int, Series> allSeries, IReadOnlyDictionary<int, Review> reviews)
        {
            Series series;
            if (allSeries.TryGetValue(action.ObjectId, out series))
            {
                action.AffectedItem = series;
            }
            else
            {
                Logger.Debug(string.Format("series not found id={0}", action.ObjectId), "PrepareSeries");
            }

            Review review;
            // The review lookup is gated by ActionType being Reviewing, while FindIdsToRequest
            // collected review ids by ResultType being Review.
            if (action.ActionType == FriendActionType.Reviewing && reviews.TryGetValue(action.ResultId, out review))
            {
                action.ActionResult = review;
            }
            else
            {
                Logger.Debug(string.Format("review not found id={0}, seriesId = {1}", action.ResultId, action.ObjectId), "PrepareSeries");
            }

            // Valid only when both the series and its review were found.
            action.IsValid = action.AffectedItem != null && action.ActionResult != null;
        }

        void PrepareNews(FriendAction action, IReadOnlyDictionary<int, News> allNews, IReadOnlyDictionary<int, Comment> comments)
        {
            News news;
            if (allNews.TryGetValue(action.ObjectId, out news))
            {
                action.AffectedItem = news;
            }
            else
            {
                Logger.Debug(string.Format("news not found id={0}", action.ObjectId), "PrepareNews");
            }

            Comment comment;
            // The comment lookup is gated by ActionType being Commenting, while comment ids were
            // collected by ResultType being Comment.
            if (action.ActionType == FriendActionType.Commenting && comments.TryGetValue(action.ResultId, out comment))
            {
                action.ActionResult = comment;
            }
            else
            {
                Logger.Debug(string.Format("comment not found id={0}, newsId = {1}", action.ResultId, action.ObjectId), "PrepareNews");
            }

            // Valid only when both the news item and its comment were found.
            action.IsValid = action.AffectedItem != null && action.ActionResult != null;
        }
    }
}
