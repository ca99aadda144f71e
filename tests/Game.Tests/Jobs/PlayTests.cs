/*
 * These tests drive the game through its UI, launching it either fresh or as a returning player at
 * a numbered saved state, then clicking scene paths and waiting on texts or objects to appear.
 * Each test owns one launched game inside a using block, so it is disposed when the test ends.
 * Between them they check the first battle and roulette for a new player, energy spent per match,
 * a unit unlock, the no-levels case and buying energy with coins.
 */
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Jobs
{
    public class PlayTests
    {
        /// <summary>Plays matches and gives each up, as a player who spends energy would.</summary>
        private static void PlayAndGiveUp(GameStart game, int times)
        {
            // Each pass starts one match and quits it; from five energy, five passes leave the
            // count at 0.
            for (var i = 0; i < times; i++)
            {
                Match.Start(game);
                Match.Quit(game);
            }
        }

        /// <summary>
        /// The objective popup is closed before quitting because callers arrive straight after a
        /// purchase starts the match, with that popup still up.
        /// </summary>
        private static void GiveUp(GameStart game)
        {
            game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
            Match.Quit(game);
        }

        [Fact]
        public void ANewPlayersFirstBattleIsWonWithRightAnswersThenTheRouletteGrantsOnce()
        {
            using (var game = new GameStart().Launch())
            {
                game.WaitFor("**/WelcomePopUp(Clone)");
                // A first-time player has no quit button, so the first battle cannot be given up.
                Assert.False(game.IsShown("**/BattleTopBar/QuitButton"));
                Match.SkipPowerUpLesson();
                game.Click("**/WelcomePopUp(Clone)/Shadow");
                game.WaitText("**/LevelObjectivePopup(Clone)/Title", "Nivel 1");
                game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
                // The health text is kept so the wait below can prove that a right answer hurt the
                // enemy.
                var health = game.Text("**/EnemyHealthBar/_healthText");
                Match.Answer(game, true);
                Frames.Until(() => game.Text("**/EnemyHealthBar/_healthText") != health);

                Match.AnswerUntil(game, true, "**/FirstLevelEndMessage/ContinueButton");
                // Coins are read before the tap so the wait for a higher figure can catch the
                // match reward arriving.
                var coins = game.Coins;
                // The tap comes before the match's end reaches the server, which then moves on.
                game.Click("**/FirstLevelEndMessage/ContinueButton");
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡COMPLETO!");
                Frames.Until(() => game.Coins > coins);
                coins = game.Coins;
                game.Click("**/MatchOverScreen(Clone)/DoneButton");
                // Spin is tapped four times, yet on the main screen coins rise once and then hold
                // for ten more frames, so extra taps grant nothing more.
                game.Click("**/RouletteScreen(Clone)/Roulette/SpinButton", 4);
                game.WaitFor("**/MainScreen(Clone)");
                Frames.Run(3);
                var granted = game.Coins;
                Assert.True(granted > coins);
                Frames.Run(10);
                Assert.Equal(granted, game.Coins);
            }
        }

        [Fact]
        public void PlaySpendsOneEnergyAndGivingUpReturnsToTheMainScreen()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                game.Click("**/MainScreen(Clone)/BattleButton");
                // Energy reading 4 right after starting shows one was spent.
                game.WaitText("**/TopBar(Clone)/Energy/EnergyText", "4");
                game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
                Match.Quit(game);
            }
        }

        [Fact]
        public void BeatingALevelThatUnlocksAUnitShowsItAndItsDetails()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                // For this saved state, accepting the mission popup is enough to reach the unlock
                // popup naming the unit.
                game.WaitText("**/UnlockCharacterPopUp(Clone)/Name", "Cañonera");
                game.Click("**/UnlockCharacterPopUp(Clone)/DetailsButton");
                // Waiting for this exact name checks that the details button opened the stats
                // screen for the unit just shown.
                game.WaitFor("**/UnitStatsScreen(Clone)_RNGA03");
            }
        }

        [Fact]
        public void WithNoLevelLeftPlayShowsSoAndSpendsNoEnergy()
        {
            using (var game = new GameStart().ReturningPlayer(6))
            {
                game.Click("**/MainScreen(Clone)/BattleButton");
                game.WaitFor("**/NoMoreLevelsPopup(Clone)");
                // Energy still reads 5, so the refused play spent none.
                Assert.Equal("5", game.Text("**/TopBar(Clone)/Energy/EnergyText"));
            }
        }

        [Fact]
        public void OutOfEnergyPlayOffersEnergyForCoinsWhichStartsTheMatchWhileCoinsLast()
        {
            const string popUp = "**/OutOfEnergyPopUp(Clone)/";
            using (var game = new GameStart().ReturningPlayer(1))
            {
                PlayAndGiveUp(game, 5);
                game.WaitText("**/TopBar(Clone)/Energy/EnergyText", "0");
                var coins = game.Coins;
                // This range allows exactly two 50-coin purchases and not a third: 100 gives 50
                // then 0, and 149 gives 99 then 49.
                Assert.True(coins >= 100 && coins < 150);
                for (var i = 0; i < 2; i++)
                {
                    game.Click("**/MainScreen(Clone)/BattleButton");
                    Assert.Equal("50", game.Text(popUp + "BuyButton/Cost"));
                    game.Click(popUp + "BuyButton");
                    game.WaitFor("**/SearchingOpponentScreen(Clone)");
                    // The coins left are the server's figure, from its answer to the purchase.
                    Frames.Until(() => game.Coins == coins - 50);
                    coins = game.Coins;
                    GiveUp(game);
                }
                game.Click("**/MainScreen(Clone)/BattleButton");
                // The third time, coins no longer cover the cost, the click on the buy button
                // returns false and the coin count stays as it was.
                Assert.False(UnityEngine.EventSystems.UiInput.Click(game.WaitFor(popUp + "BuyButton")));
                Assert.Equal(coins, game.Coins);
            }
        }
    }
}
