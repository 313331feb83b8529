/*
 * Returns leaderboard rows from cache or fetched asynchronously, 100 rows by default in both
 * cases, and can abort a load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface ILeaderBoardService
    {
        List<LeaderBoardRow> GetCachedData(int count = 100);
        Task<List<LeaderBoardRow>> GetActualDataAsync(int count = 100);
        void AbortLoading();
    }
}
