using System.Linq;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class PlayTests
    {
        private const string Card = "**/Categories/Category1";

        /// <summary>
        /// Picks the first category card and answers the question shown, right or wrong, as the
        /// battle judges it. A card weak to the enemy takes taps only after its weakness animation
        /// (2 s after the deal): the player waits for the deal to settle.
        /// </summary>
        internal static void Answer(GameStart game, bool right)
        {
            game.WaitFor(Card);
            Frames.Run(2.5f);
            game.Click(Card);
            game.WaitFor("**/Answers/Answer4");
            Frames.Run(0.5f); // the question slides in before answers count
            AnswerShown(game, right);
        }

        /// <summary>Answers the question shown, right or wrong, and checks the result the screen shows.</summary>
        internal static void AnswerShown(GameStart game, bool right, string result = null)
        {
            var answer = Contexts.sharedInstance.game.GetGroup(GameMatcher.Answer).GetEntities()
                .First(e => !e.isDestroying && !e.isDisabled && e.isCorrect == right).answer.Index + 1;
            game.Click("**/Answers/Answer" + answer, 0.5f);
            Assert.Equal(result ?? (right ? "¡Correcto!" : "Incorrecto"), game.Text("**/QuestionResult"));
        }

        /// <summary>Plays matches and gives each up, as a player who spends energy would.</summary>
        private static void PlayAndGiveUp(GameStart game, int times)
        {
            for (var i = 0; i < times; i++)
            {
                game.Click("**/MainScreen(Clone)/BattleButton");
                GiveUp(game);
            }
        }

        private static void GiveUp(GameStart game)
        {
            game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
            game.Click("**/BattleTopBar/QuitButton");
            game.Click("**/QuitLevelPopUp(Clone)/AcceptButton");
            game.WaitFor("**/MainScreen(Clone)");
            // The main screen takes clicks once it has started (a frame after it shows).
            Frames.Run(1);
        }

        internal static void AnswerUntil(GameStart game, bool right, string shown)
        {
            for (var i = 0; i < 30 && !game.IsShown(shown); i++)
            {
                Frames.Until(() => game.IsShown(Card) || game.IsShown(shown));
                if (!game.IsShown(shown)) Answer(game, right);
            }
            game.WaitFor(shown);
        }

        [Fact]
        public void ANewPlayersFirstBattleIsWonWithRightAnswersThenTheRouletteGrantsOnce()
        {
            using (var game = new GameStart().Launch())
            {
                game.WaitFor("**/WelcomePopUp(Clone)");
                Assert.False(game.IsShown("**/BattleTopBar/QuitButton"));
                PlayerPrefs.SetString("PowerUpTutorial", "true");
                game.Click("**/WelcomePopUp(Clone)/Shadow");
                game.WaitText("**/LevelObjectivePopup(Clone)/Title", "Nivel 1");
                game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
                var health = game.Text("**/EnemyHealthBar/_healthText");
                Answer(game, true);
                Frames.Until(() => game.Text("**/EnemyHealthBar/_healthText") != health);

                AnswerUntil(game, true, "**/FirstLevelEndMessage/ContinueButton");
                var coins = game.Coins;
                // A tap before the match's end reaches the server does nothing: the player taps again.
                Frames.Until(() => game.IsShown("**/MatchOverScreen(Clone)")
                    || !UnityEngine.EventSystems.UiInput.Click(game.WaitFor("**/FirstLevelEndMessage/ContinueButton")));
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡COMPLETO!");
                Frames.Until(() => game.Coins > coins);
                coins = game.Coins;
                game.Click("**/MatchOverScreen(Clone)/DoneButton");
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
                game.WaitText("**/TopBar(Clone)/Energy/EnergyText", "4");
                game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
                game.Click("**/BattleTopBar/QuitButton");
                game.Click("**/QuitLevelPopUp(Clone)/AcceptButton");
                game.WaitFor("**/MainScreen(Clone)");
            }
        }

        [Fact]
        public void BeatingALevelThatUnlocksAUnitShowsItAndItsDetails()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                game.WaitText("**/UnlockCharacterPopUp(Clone)/Name", "Cañonera");
                game.Click("**/UnlockCharacterPopUp(Clone)/DetailsButton");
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
                Assert.False(UnityEngine.EventSystems.UiInput.Click(game.WaitFor(popUp + "BuyButton")));
                Assert.Equal(coins, game.Coins);
            }
        }
    }
}
