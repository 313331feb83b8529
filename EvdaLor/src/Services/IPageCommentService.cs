/*
 * Loads comments for chosen pages of a single, writes a comment with a badge id, and marks
 * comments as viewed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface IPageCommentService
    {
        Task<Response<List<PageComment>>> GetPageCommentsAsync(int singleId, int[] pageNumbers);

        Task<Response<PageComment>> WriteComment(int seriesId, int singleId, int pageNumber, string text, int badgeId);

        Task MarkAsViewedAsync(IEnumerable<PageComment> comments);
    }
}
