/*
 * Page comments come from two IPageCommentService versions. PageCommentService forwards each
 * operation to the remote repository on a thread-pool task. MockPageCommentService builds 20 fake
 * comments per request from theme badges and mock friends, and keeps the badges so that
 * WriteComment can look them up later. Comments are tied to a series, a single and page numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;


namespace EvdaLor.Services
{

    class PageCommentService : IPageCommentService
    {
        private readonly IRemoteRepository remoteRepository;

        public PageCommentService(IRemoteRepository remoteRepository)
        {
            this.remoteRepository = remoteRepository;
        }

        public Task<Response<List<PageComment>>> GetPageCommentsAsync(int singleId, int[] pageNumbers)
        {
            return Task.Run(() => remoteRepository.GetPageComments(singleId, pageNumbers));
        }

        public Task<Response<PageComment>> WriteComment(int seriesId, int singleId, int pageNumber, string text, int badgeId)
        {
            return Task.Run(() => remoteRepository.WritePageComment(seriesId, singleId, pageNumber, text, badgeId));
        }

        public Task MarkAsViewedAsync(IEnumerable<PageComment> comments)
        {
            return Task.Run(() =>
            {
                // Only comments not yet viewed are sent. The sequence is enumerated on the pool
                // thread, and no remote call is made when nothing is left.
                var ids = comments.Where(c => c.IsViewed == false)
                    .Select(c => c.Id)
                    .ToList();
                if (ids.Count > 0)
                    remoteRepository.MarkPageCommentsAsViewed(ids);
            });
        }
    }

    class MockPageCommentService : IPageCommentService
    {
        private readonly IUserService userService;
        private readonly IThemeRepository themeRepository;
        private readonly IFriendsService friendsService;

        public MockPageCommentService(IUserService userService, IThemeRepository themeRepository)
        {
            this.userService = userService;
            this.themeRepository = themeRepository;
            // Friends always come from a local mock, not from an injected service.
            friendsService = new MockFriendsService();
        }
        private readonly Dictionary<int, UserBadge> badges = new Dictionary<int, UserBadge>();
        /// <summary>
        /// Static, so every mock instance shares it. Each call therefore carries on rotating badges
        /// and authors from where the last call stopped.
        /// </summary>
        private static int counter;
        private List<UserBadge> badgesList = new List<UserBadge>();
        private List<Friend> friends;

        public async Task<Response<List<PageComment>>> GetPageCommentsAsync(int singleId, int[] pageNumbers)
        {
            // Badges are loaded once. GetBagesAsync is called twice: once for the indexed list
            // used in rotation and once to fill the id lookup used by WriteComment.
            if (badges.Count == 0)
            {
                badgesList = await themeRepository.GetBagesAsync();
                foreach (var badge in await themeRepository.GetBagesAsync())
                    badges.Add(badge.Id, badge);
            }

            if (friends == null)
            {
                var resp = await friendsService.GetAllFriends();
                friends = resp.Data;
            }


            var result = new List<PageComment>();
            // Each comment gets a random GUID as text. Its age is i*i*5+1 minutes, so i = 0 is 1
            // minute old and i = 3 is 46 minutes old. Pages cycle through pageNumbers.
            for (var i = 0; i < 20; i++)
            {
                counter++;
                var item = new PageComment();
                item.Text = Guid.NewGuid().ToString();
                // The modulo divides by the list sizes. An empty badge list, friend list or
                // pageNumbers array throws DivideByZeroException.
                item.Badge = badgesList[counter % badgesList.Count];
                item.Author = friends[counter % friends.Count];
                item.ReleaseDate = DateTime.Now - TimeSpan.FromMinutes(i*i*5+1);
                item.PageNumber = pageNumbers[i%pageNumbers.Length];
                item.SingleId = singleId;
                result.Add(item);
            }
            return Response.Success(result);
        }

        public Task<Response<PageComment>> WriteComment(int seriesId, int singleId, int pageNumber, string text, int badgeId)
        {
            return Task.FromResult(Response.Success(new PageComment
            {
                SingleId = singleId,
                PageNumber = pageNumber,
                Text = text,
                Badge = badges[badgeId],
                ReleaseDate = DateTime.Now,
                IsSelf = true,
                Author = GetUser(userService.GetMyData())
            }));
        }

        public Task MarkAsViewedAsync(IEnumerable<PageComment> comments)
        {
            // Viewed state is not tracked in the mock, so this completes immediately.
            return Task.FromResult(true);
        }

        /// <summary>
        /// Copies the profile fields a comment author needs from the current user's data.
        /// </summary>
        private User GetUser(MyUserData self)
        {
            return new User
            {
                NickName = self.Nickname,
                Level = self.Level,
                Rank = self.Rank,
                SmallAvatarUrl = self.SmallAvatarUrl
            };
        }
    }

}
