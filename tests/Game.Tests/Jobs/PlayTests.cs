using System.Linq;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class PlayTests
    {
        private const string Card = "**/Categories/Category1";

        /// <summary>Picks the first category card and answers its question, right or wrong.</summary>
        private static void Answer(GameStart game, bool right)
        {
            var id = game.WaitFor(Card).GetComponent<Ui.Widgets.CategoryButtonView>().GetQuestionId();
            var question = game.Component.GetQuestionRepository().GetQuestionById(id);
            game.Click(Card);
            game.WaitFor("**/QuestionTime");
            var correct = question.Answers[question.CorrectAnswer];
            var answer = Enumerable.Range(1, 4).First(i =>
                (game.WaitFor("**/Answers/Answer" + i).GetComponentInChildren<UnityEngine.UI.Text>().text == correct) == right);
            game.Click("**/Answers/Answer" + answer, 0.5f);
            Assert.Equal(right ? "¡Correcto!" : "Incorrecto", game.Text("**/QuestionResult"));
        }

        private static void AnswerUntil(GameStart game, bool right, string shown)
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
    }
}
