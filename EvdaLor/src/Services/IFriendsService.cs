/*
 * Wraps friend operations as tasks: lookups for one user or for many, the full friend list,
 * removal, sending, cancelling, accepting or rejecting requests, marking friends as viewed, and
 * adding more friends.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface IFriendsService
    {
        Task<Friend> GetFriend(User user);

        Task<List<Friend>> GetFriends(IEnumerable<User> users);

        Task<Response<List<Friend>>> GetAllFriends();

        Task<Response> RemoveFriend(Friend friend);


        Task<Response> SendRequestTo(Friend friend);

        Task<Response> CancelRequestTo(Friend friend);

        Task<Response> AcceptRequestFrom(Friend friend);

        Task<Response> RejectRequestFrom(Friend friend);

        Task<Response> MarkAsViewed(IEnumerable<Friend> friends);

        Task AddMoreFriends();
    }
}
