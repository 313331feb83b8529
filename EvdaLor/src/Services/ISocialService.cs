/*
 * Declares async social features: paged news, reviews and comments taking an offset and a count,
 * sending and fetching the user's own review, sending comments, voting on reviews, comments and
 * news, friend actions, and the leaderboard.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface ISocialService
    {
        Task<Response<List<News>>> GetNewsAsync(int offset, int count, bool cached = false);
        /// <summary>
        /// localizedSingleId is nullable, allowing review queries that name only a series.
        /// </summary>
        Task<Response<List<Review>>> GetReviewsAsync(int localizedSeriesId, int? localizedSingleId, int offset,
            int count, SortType sortType);

        Task<Response<List<Comment>>> GetCommentsAsync(News news, int offset, int count, SortType sortType);

        Task<Response> SendMyReviewAsync(Review review);
        Task<Response<Review>> GetMyReviewAsync(int localizedSeriesId, int? localizedSingleId);

        Task<Response> SendMyCommentAsync(News news, Comment comment);

        Task<Response<Review>> VoteForReviewAsync(Review review);

        Task<Response<Comment>> VoteForCommentAsync(Comment comment);

        Task<Response<News>> VoteForNewsAsync(News comment);

        Task<Response<List<FriendAction>>> GetFriendsActionsAsync(int count);

        Task<Response<List<LeaderBoardRow>>> GetLeaderBoardAsync(int count);
    }
}
