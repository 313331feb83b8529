/*
 * Supplies leaderboard rows from local storage or from the remote repository, marking the
 * signed-in user's row and taking its avatars from the user's own data. Cached reads load once
 * into an in-memory list. Fresh reads retry the remote call and, on success, replace the stored
 * rows and users and that list. AbortLoading clears the shared loading flag, so the retry loop
 * stops before its next attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
	class LeaderBoardService : ILeaderBoardService
	{
		private const int itemsCount = 100;
		private readonly ILocalRepository localRepository;
		private readonly IRemoteRepository remoteRepository;
		private readonly IUserService userService;
		private List<LeaderBoardRow> cache;
		private bool loading;

		public LeaderBoardService(
			ILocalRepository localRepository,
			IRemoteRepository remoteRepository,
			IUserService userService)
		{
			this.localRepository = localRepository;
			this.remoteRepository = remoteRepository;
			this.userService = userService;
		}

		public List<LeaderBoardRow> GetCachedData(int count = itemsCount)
		{
			var data = cache ?? (cache = LoadFromCache());
			return ProcessRows(data);
		}

		public async Task<List<LeaderBoardRow>> GetActualDataAsync(int count = itemsCount)
		{
			loading = true;
			var retry = 0;
			// There are at most two attempts, with a one-second pause after each failure; if both
			// fail or loading is aborted, an empty list is returned and nothing is stored.
			while (loading && retry < 2)
			{
				var response = await Task.Run(() => remoteRepository.GetLeaderBoard(count));

				if (!response.IsSuccess)
				{
					await Task.Delay(1000);
				}
				else
				{
					loading = false;
					return StoreData(ProcessRows(response.Data));
				}
				retry++;
			}

			return new List<LeaderBoardRow>();
		}

		public void AbortLoading()
		{
			loading = false;
		}

		private List<LeaderBoardRow> ProcessRows(IReadOnlyList<LeaderBoardRow> rows)
		{
			if (rows == null)
			{
				return new List<LeaderBoardRow>();
			}

			var myUserId = userService.UserId;
			var myData = userService.GetMyData();
			var list = new List<LeaderBoardRow>();
			foreach (var leaderBoardRow in rows)
			{
				leaderBoardRow.IsSelf = leaderBoardRow.User.Id == myUserId;
				if (leaderBoardRow.IsSelf)
				{
					leaderBoardRow.User.SmallAvatarUrl = myData?.SmallAvatarUrl;
					leaderBoardRow.User.LargeAvatarUrl = myData?.LargeAvatarUrl;
				}
				list.Add(leaderBoardRow);
			}
			return list;
		}

		private List<LeaderBoardRow> LoadFromCache()
		{
			var cacheUsers = localRepository.GetAll<User>()
				.ToDictionary(u => u.Id);
			var rows = localRepository.GetAll<LeaderBoardRow>();
			foreach (var row in rows)
			{
				// Each stored row is relinked to its stored user by id; a row whose user is
				// missing makes the dictionary indexer throw KeyNotFoundException.
				row.User = cacheUsers[row.UserId];
			}
			return rows;
		}

		private List<LeaderBoardRow> StoreData(List<LeaderBoardRow> currentData)
		{
			// An empty result leaves storage and the cache untouched, so an empty successful
			// response keeps the previously stored leaderboard.
			if (currentData.Count == 0)
			{
				return currentData;
			}
			localRepository.Drop<LeaderBoardRow>();
			localRepository.InsertOrReplaceAll(currentData);
			localRepository.InsertOrReplaceAll(currentData.Select(r => r.User));
			this.cache = currentData;
			return currentData;
		}
	}
}
