/*
 * Links the app to a companion game. Account lookups and linking are run on the thread pool as
 * blocking remote calls, and GotoGame launches the game or its store page through a
 * platform-specific service.
 */
using System.Threading.Tasks;
using EvdaLor.Models;
using Xamarin.Forms;

namespace EvdaLor.Services
{
    /// <summary>
    /// Plain data carrier for the game account state returned by the remote repository.
    /// </summary>
    public class GameUserInfo
    {
        public int Level { get; set; }
        public string NickName { get; set; }
        public bool IsEnergyFull { get; set; }
        public bool IsRegistered { get; set; }
    }

    class GameIntegrationService : IGameIntegrationService
    {
        private readonly IRemoteRepository remoteRepository;

        public GameIntegrationService(IRemoteRepository remoteRepository)
        {
            this.remoteRepository = remoteRepository;
        }

        public Task<Response<GameUserInfo>> GetGameUserInfoAsync()
        {
            // The repository call is synchronous. Task.Run keeps it off the calling thread.
            return Task.Run(() => remoteRepository.GetGameUserInfo());
        }

        public Task<Response<GameUserInfo>> AttachGameAccountAsync(string code)
        {
            return Task.Run(() => remoteRepository.ConnectGameAccount(code));
        }

        public void GotoGame()
        {
            // The manager is resolved on every call. When a platform registers none, the method
            // does nothing.
            var gameManager = DependencyService.Get<IGameAppManager>();
            if (gameManager == null)
                return;
            // An installed game is opened. Otherwise the store page is shown so the user can
            // install it.
            if (gameManager.IsInstalled)
                gameManager.OpenGame();
            else
                gameManager.OpenMarket();
        }
    }
}
