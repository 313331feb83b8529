// Stands in for what the shared app asks of the platform through DependencyService and the Android head
// does not implement: IMailSender (the log sent by mail from the settings) and IGameAppManager (the game
// app: installed?, open it, open its store page). Here the game is not installed; what the app asked for
// is kept, for the renderer to show and for tests.
using System.Collections.Generic;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.Host.StandIns
{
    internal sealed class HostMailSender : IMailSender
    {
        public List<(string Address, string Title, string Body)> Sent { get; } = new List<(string, string, string)>();

        public void SendLog(string aderess, string title, string log) => Sent.Add((aderess, title, log));
    }

    internal sealed class HostGameAppManager : IGameAppManager
    {
        public bool IsInstalled { get; set; }

        public int MarketOpened { get; private set; }

        public int GameOpened { get; private set; }

        public void OpenMarket() => MarketOpened++;

        public void OpenGame() => GameOpened++;
    }
}
