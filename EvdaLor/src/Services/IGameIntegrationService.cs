/*
 * Fetches game user info, attaches a game account by code, and goes to the game.
 */
using System.Threading.Tasks;
using EvdaLor.Models;

namespace EvdaLor.Services
{
    internal interface IGameIntegrationService
    {
        Task<Response<GameUserInfo>> GetGameUserInfoAsync();

        Task<Response<GameUserInfo>> AttachGameAccountAsync(string code);

        void GotoGame();
    }
}
