/*
 * Reports whether the game is installed and opens either the game or the market.
 */
namespace EvdaLor.Services
{
    internal interface IGameAppManager
    {
        bool IsInstalled { get; }

        void OpenMarket();
        void OpenGame();
    }
}
