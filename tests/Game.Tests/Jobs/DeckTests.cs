/*
 * Drives a returning player's deck screens: the deck and reserve, swapping a reserve card in and
 * checking that the server kept it, the stats screen of MELA02, and upgrading that card with and
 * without enough coins. OpenStats reaches the MELA02 stats screen through the deck. ServerLevel
 * reads the card's level straight from the server, and the tests poll it with Frames.Until until
 * the client's request has landed.
 */
using System.Linq;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Jobs
{
    public class DeckTests
    {
        /// <summary>
        /// Paths inside the MELA02 stats screen. Damage points at the first stat's level-up icon,
        /// which has Title, Value and LevelUpDiff texts.
        /// </summary>
        private const string Stats = "**/UnitStatsScreen(Clone)_MELA02/";
        private const string Damage = Stats + "Stats/LevelUp/Stat1/Holder/LevelUpStatIcon(Clone)/";

        [Fact]
        public void TheCardsButtonShowsTheDeckAndAReserveCardSwappedInIsSavedOnTheServer()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                game.Click("**/DockContent/DockButton(Clone)#2", 1);
                // At the start the deck shows eight cards, RNGA03 is still in the to-be-discovered
                // group, and the average cost reads "0.0".
                Assert.All(new[] { "MELA01", "RNGA01", "MELA02", "RNGA02", "ITMA01", "ITMA04", "MELA08", "RNGA04" },
                    code => Assert.True(game.IsShown("**/GridDeck/" + code), code));
                Assert.True(game.IsShown("**/ToBeDiscoveredGroupView/CardGroup/RNGA03"));
                Assert.Equal("0.0", game.Text("**/AverageCostText"));

                // Choosing reserve card MELA03, then Use, then MELA01 in the deck swaps the two.
                game.Click("**/ReserveGroupView/CardGroup/MELA03");
                Assert.Equal("Mejorar", game.Text("**/CardContextualMenu(Clone)/UpgradeButton/Text"));
                game.Click("**/CardContextualMenu(Clone)/UseButton");
                game.Click("**/GridDeck/MELA01");
                game.WaitFor("**/GridDeck/MELA03");
                Assert.False(game.IsShown("**/GridDeck/MELA01"));
                // Polls the server until its card slots include MELA03.
                Frames.Until(() => game.AskServer((c, u, s) => c.GetPlayerCollection(u, s)).cardSlotResponses.Any(s => s.code == "MELA03"));

                // After a relaunch, MELA03 sits first in the deck grid and MELA01 is in the
                // reserve.
                game.Launch().WaitFor("**/MainScreen(Clone)");
                game.Click("**/DockContent/DockButton(Clone)#2", 1);
                Assert.Equal("MELA03", game.WaitFor("**/GridDeck").transform.GetChild(0).name);
                Assert.True(game.IsShown("**/ReserveGroupView/CardGroup/MELA01"));
            }
        }

        [Fact]
        public void TheStatsScreenShowsTheUnitAndItsNextLevelAndCloseReturnsToTheDeck()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenStats(game);
                Assert.Equal("Vikinga", game.Text(Stats + "UnitName/Name"));
                Assert.Equal("Nivel 1", game.Text(Stats + "LevelButton/Level"));
                Assert.Equal("1/1", game.Text(Stats + "Progress/Ready/Copies"));
                Assert.Equal("60", game.Text(Stats + "UpgradeButton/Cost"));
                // At level 1 the damage reads 11 with +2 for the next level; after an upgrade it
                // reads 13, that is 11 + 2.
                Assert.Equal(new[] { "Daño", "11", "2" }, new[] { "Title", "Value", "LevelUpDiff" }.Select(t => game.Text(Damage + t)));

                game.Click(Stats + "**/ViewDetailButton");
                Assert.NotEmpty(game.Text("**/ExplanationPowerUpContainerPopUp(Clone)/Title"));
                game.Click("**/ExplanationPowerUpContainerPopUp(Clone)/AcceptButton");
                game.WaitGone("**/ExplanationPowerUpContainerPopUp(Clone)");
                game.Click(Stats + "CloseButton");
                game.WaitFor("**/DeckScreen(Clone)");
                game.WaitGone(Stats.TrimEnd('/'));
                Assert.Equal("Mazo de batalla", game.Text("**/battleDeckTitle/titleText"));
            }
        }

        [Fact]
        public void UpgradingLevelsTheCardUpOnTheServerAndWithTooFewCoinsSendsNothing()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenStats(game);
                game.Click(Stats + "UpgradeButton");
                // Waits for level 2 on the server, then gives the UI two more seconds before
                // reading it.
                Frames.Until(() => ServerLevel(game) == 2);
                Frames.Run(2);
                Assert.Equal("Nivel 2", game.Text(Stats + "LevelButton/Level"));
                Assert.Equal("13", game.Text(Damage + "Value"));
                Assert.Equal("60", game.Text("**/SoftCurrency/SoftCurrencyText"));
                Assert.Equal(2, game.Component.GetUserCardCollectionUseCase().GetPlayerCards().Single(c => c.Code == "MELA02").Level);
                // The local collection also has level 2, and the MissionCharacterLevelUps counter
                // in PlayerPrefs records one level-up.
                Assert.Equal(1, game.Component.GetPlayerPrefs().GetInt("MissionCharacterLevelUps", 0));

                // EarnCoins goes straight to the server, outside the client. The client still
                // shows the no-coins message, and the level stays 2 both on screen and on the
                // server, so no upgrade was sent.
                game.AskServer((c, u, s) => c.EarnCoins(u, s, 1000));
                Assert.Equal("150", game.Text(Stats + "UpgradeButton/Cost"));
                game.Click(Stats + "UpgradeButton", 2);
                Assert.Equal("No tienes monedas suficientes para mejorar este personaje.", game.Text("Canvas/Top/ModalText/Text"));
                Assert.Equal("Nivel 2", game.Text(Stats + "LevelButton/Level"));
                Assert.Equal(2, ServerLevel(game));
            }
        }

        [Fact]
        public void AnUpgradeTheServerRefusesCanBeTriedAgain()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                OpenStats(game);
                // The server is moved to level 2 behind the client's back, so the client's upgrade
                // click leaves the server at 2.
                game.AskServer((c, u, s) => c.LevelUp(u, s, "MELA02"));
                game.Click(Stats + "UpgradeButton", 2);
                Assert.Equal(2, ServerLevel(game));

                game.AskServer((c, u, s) => c.EarnCoins(u, s, 1000));
                game.Click(Stats + "UpgradeButton");
                // After coins are added, another click succeeds, so the refused upgrade did not
                // block a retry.
                Frames.Until(() => ServerLevel(game) == 3);
            }
        }

        private static void OpenStats(GameStart game)
        {
            game.Click("**/DockContent/DockButton(Clone)#2", 1);
            game.Click("**/GridDeck/MELA02");
            game.Click("**/CardContextualMenu(Clone)/UpgradeButton", 1);
        }

        private static int ServerLevel(GameStart game)
        {
            return game.AskServer((c, u, s) => c.GetPlayerCollection(u, s)).playerCardResponses.Single(c => c.code == "MELA02").level;
        }
    }
}
