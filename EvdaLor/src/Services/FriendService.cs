/*
 * Manages the user's friend list and friendship requests, caching Friend objects by user id so
 * repeated lookups of an id share one instance until the cache is reloaded. FriendsService fills
 * the cache from the remote repository on first use, or on demand for the full list, and adds any
 * unknown user it is asked about. Each request operation calls the repository on a worker thread
 * and changes the Friend's status only when the response succeeds. MockFriendsService offers the
 * same interface over 200 generated friends in memory, and its operations all succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
	class FriendshipRequest 
	{
		public int Id { get; set; }
		public FriendStatus Status { get; set; }
	}

	class FriendsService : IFriendsService
	{
		private readonly IUserService userService;
		private readonly IRemoteRepository remoteRepository;

		public FriendsService(IUserService userService, IRemoteRepository remoteRepository)
		{
			this.userService = userService;
			this.remoteRepository = remoteRepository;
		}

		/// <summary>
		/// Loads the cache if needed, then returns the cached friend or, for an unknown user,
		/// creates one from the User and stores it so later calls get the same object.
		/// </summary>
		public async Task<Friend> GetFriend(User user)
		{
			await LoadFriends(false);
			Friend friend;
			lock (friends)
			{
				if (!friends.TryGetValue(user.Id, out friend))
				{
					friend = DataModel.Friend.FromUser(user);
					friends.Add(friend.Id, friend);
				}
			}

			return friend;
		}

		/// <summary>
		/// Null input yields an empty list without loading. IsSelf is set only on Friend objects
		/// created here; entries already cached keep their own value.
		/// </summary>
		public async Task<List<Friend>> GetFriends(IEnumerable<User> users)
		{
			if (users == null)
			{
				return new List<Friend>();
			}
			await LoadFriends(false);

			lock (friends)
			{
				int userId = userService.UserId;
				var rezults = new List<Friend>();
				foreach (var user in users)
				{
					Friend friend;
					if (!friends.TryGetValue(user.Id, out friend))
					{
						friend = DataModel.Friend.FromUser(user);
						friend.IsSelf = userId == user.Id;
						friends.Add(friend.Id, friend);
					}
					rezults.Add(friend);
				}

				return rezults;
			}
		}

		/// <summary>
		/// Forces a fresh load; on failure it returns a timeout response rather than the cached
		/// list. Only friends with FromVk set or a non-None status are listed, ordered by the
		/// numeric FriendStatus value.
		/// </summary>
		public async Task<Response<List<Friend>>> GetAllFriends()
		{
			bool success = await LoadFriends(true);
			if (success)
			{
				return Response.Success(
					friends.Values
					.Where(f => f.FromVk || f.Status != FriendStatus.None)
					.OrderBy(f => f.Status).ToList()
					);
			}
			return Response.Timeout<List<Friend>>();
		}

		public async Task<Response> RemoveFriend(Friend friend)
		{
			var response = await Task.Run(() => remoteRepository.RemoveFriend(friend.Id));

			if (response.IsSuccess)
			{
				friend.Status = FriendStatus.None;
			}

			return response;
		}

		/// <summary>
		/// Both status and request id come from the server reply, because cancel, accept and reject
		/// identify the request by RequestId rather than the friend's Id.
		/// </summary>
		public async Task<Response> SendRequestTo(Friend friend)
		{
			var response = await Task.Run(() => remoteRepository.SendRequestTo(friend.Id));

			if (response.IsSuccess)
			{
				friend.Status = response.Data.Status;
				friend.RequestId = response.Data.Id;
			}
			return response;
		}

		public async Task<Response> CancelRequestTo(Friend friend)
		{
			var response = await Task.Run(() => remoteRepository.CancelRequestTo(friend.RequestId));

			if (response.IsSuccess)
			{
				friend.Status = FriendStatus.None;
			}

			return response;
		}

		public async Task<Response> AcceptRequestFrom(Friend friend)
		{
			var response = await Task.Run(() => remoteRepository.AcceptRequestFrom(friend.RequestId));

			if (response.IsSuccess)
			{
				friend.Status = FriendStatus.Friend;
			}

			return response;
		}

		public async Task<Response> RejectRequestFrom(Friend friend)
		{
			var response = await Task.Run(() => remoteRepository.RejectRequestFrom(friend.RequestId));

			if (response.IsSuccess)
			{
				friend.Status = FriendStatus.None;
			}

			return response;
		}

		/// <summary>
		/// Sends each friend's NotificationId and clears IsNew only after the server confirms;
		/// viewedFriends is enumerated twice, so it must yield the same friends both times.
		/// </summary>
		public async Task<Response> MarkAsViewed(IEnumerable<Friend> viewedFriends)
		{
			var response = await Task.Run(() => remoteRepository.MarkAsViewed(viewedFriends.Select(f => f.NotificationId).ToList()));
			if (response.IsSuccess)
			{
				foreach (var friend in viewedFriends)
				{
					friend.IsNew = false;
				}
			}

			return response;
		}

		/// <summary>
		/// Opens a fixed web address through the platform and completes at once; the cache is not
		/// touched.
		/// </summary>
		public Task AddMoreFriends()
		{
			Xamarin.Forms.Device.OpenUri(new Uri("http://vk.com"));
			return Task.FromResult(true);
		}

		/// <summary>
		/// inited marks that the cache holds a successful server load; the friends dictionary is
		/// also the lock object around every change to the cache.
		/// </summary>
		private bool inited;
		private readonly Dictionary<int, Friend> friends = new Dictionary<int, Friend>();

		/// <summary>
		/// While logged out it reports success without loading. ignoreInited forces a reload; a
		/// failed request returns false, keeps the old entries and leaves inited false so the next
		/// call tries again, while success replaces the whole cache under the lock. Example:
		/// GetFriend after one good load returns immediately, but GetAllFriends always refetches.
		/// </summary>
		private async Task<bool> LoadFriends(bool ignoreInited)
		{
			if (!userService.IsLoggedIn)
			{
				return true;
			}

			if (ignoreInited)
			{
				inited = false;
			}

			if (inited)
			{
				return true;
			}
			var response = await Task.Run(() => remoteRepository.GetAllFriends(userService.UserId));

			if (!response.IsSuccess)
			{
				return false;
			}

			lock (friends)
			{
				friends.Clear();
				foreach (Friend friend in response.Data)
				{
					friends.Add(friend.Id, friend);
				}
				inited = true;
				return true;
			}
		}
	}

	class MockFriendsService : IFriendsService
	{
		private readonly List<Friend> friends= new List<Friend>();

		/// <summary>
		/// Generates ids 1000 to 1199; every fifth friend is new and statuses cycle through
		/// FriendStatus values 0 to 3 by i % 4.
		/// </summary>
		public MockFriendsService()
		{
			for (int i = 0; i < 200; i++)
			{
				friends.Add(new Friend()
				{
					Id = i + 1000,
					Background = "bg_profile_1.jpg",
					Badge = null,
					FullName = Guid.NewGuid().ToString(),
					HasBubbleAccount = true,
					IsNew = i % 5 == 0,
					Level = i / 3,
					LargeAvatarUrl = Const.General.DefaultAvatarLarge,
					NickName = Guid.NewGuid().ToString(),
					SmallAvatarUrl = Const.General.DefaultAvatarSmall,
					Rank = Guid.NewGuid().ToString(),
					Status = (FriendStatus)(i % 4),
					Skin = "char_body_1.png",
				});
			}
		}

		public Task<Friend> GetFriend(User user)
		{
			Friend friend = friends.FirstOrDefault(f => f.Id == user.Id);
			if (friend == null)
			{
				friend = Friend.FromUser(user);
				friends.Insert(0, friend);
			}
			return Task.FromResult(friend);
		}

		public Task<List<Friend>> GetFriends(IEnumerable<User> users)
		{
			var rezults = new List<Friend>();
			if (users == null)
			{
				return Task.FromResult(rezults);
			}
			foreach (var user in users)
			{
				// Result does not block here because GetFriend returns an already completed task.
				rezults.Add(GetFriend(user).Result);
			}
			return Task.FromResult(rezults);
		}

		public Task<Response<List<Friend>>> GetAllFriends()
		{
			return Task.FromResult(Response.Success(friends.Where(f => f.FromVk || f.Status != FriendStatus.None).ToList()));
		}

		public Task<Response> RemoveFriend(Friend friend)
		{
			friend.Status = FriendStatus.None;
			return Task.FromResult(Response.Success());
		}

		public Task<Response> SendRequestTo(Friend friend)
		{
			friend.Status = FriendStatus.Invited;
			return Task.FromResult(Response.Success());
		}

		public Task<Response> CancelRequestTo(Friend friend)
		{
			friend.Status = FriendStatus.None;
			return Task.FromResult(Response.Success());
		}

		public Task<Response> AcceptRequestFrom(Friend friend)
		{
			friend.Status = FriendStatus.Friend;
			return Task.FromResult(Response.Success());
		}

		public Task<Response> RejectRequestFrom(Friend friend)
		{
			friend.Status = FriendStatus.None;
			return Task.FromResult(Response.Success());
		}

		public Task<Response> MarkAsViewed(IEnumerable<Friend> friends)
		{
			foreach (var friend in friends)
			{
				friend.IsNew = false;
			}
			return Task.FromResult(Response.Success());
		}

		public Task AddMoreFriends()
		{
			Xamarin.Forms.Device.OpenUri(new Uri("http://vk.com"));
			return Task.FromResult(true);
		}
	}
}
