using System.IO;
using Game.Tests.Support;
using UnityEngine;
using Xunit;
using Inspector = UnityPlayer.Inspector;

namespace Game.Tests.Jobs
{
    public class DeckTests
    {
        [Fact]
        public void Explore()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                game.Click("**/DockContent/DockButton(Clone)#2", 1);
                File.WriteAllText("/tmp/jobtests/deck.txt", Inspector.Show());
                game.Click("**/GridDeck/MELA02");
                game.Click("**/CardContextualMenu(Clone)/UpgradeButton", 1);
                File.WriteAllText("/tmp/jobtests/stats.txt", Inspector.Show());
            }
        }
    }
}
