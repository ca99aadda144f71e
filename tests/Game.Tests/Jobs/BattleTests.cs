using System;
using System.Linq;
using Data.Model.Requests;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class BattleTests
    {
        private const string ExtraQuestions = "**/ExtraQuestionsPopUp(Clone)/";

        private static GameStart StartLevelTwo(GameStart game)
        {
            PlayerPrefs.SetString("PowerUpTutorial", "true");
            game.Click("**/MainScreen(Clone)/BattleButton");
            game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
            return game;
        }

        [Fact]
        public void RunningOutOfQuestionsOffersFiveMoreForCoinsOnTheServerAndThenEndsInALoss()
        {
            using (var game = StartLevelTwo(new GameStart().ReturningPlayer(1)))
            {
                PlayTests.AnswerUntil(game, false, ExtraQuestions + "AcceptButton");
                Assert.Equal("50", game.Text(ExtraQuestions + "AcceptButton/Cost"));
                var coins = game.Coins;
                game.Click(ExtraQuestions + "AcceptButton");
                // The coins left are the server's figure, from its answer to the spending.
                Frames.Until(() => game.Coins == coins - 50);
                game.WaitText("**/QuestionCounter/_remainingQuestionsText", "5");

                PlayTests.AnswerUntil(game, false, "**/MatchOverScreen(Clone)/Body");
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡NO HAS COMPLETADO EL NIVEL!");
                Assert.False(game.IsShown(ExtraQuestions + "AcceptButton"));
            }
        }

        [Fact]
        public void AQuestionLeftUnansweredTimesOutAndRefusingTheExtraQuestionsEndsInALoss()
        {
            using (var game = StartLevelTwo(new GameStart().ReturningPlayer(1)))
            {
                game.WaitFor("**/LowerHalf/Categories/Category1");
                Frames.Run(2.5f);
                game.Click("**/LowerHalf/Categories/Category1");
                game.WaitText("**/QuestionResult", "SE ACABÓ EL TIEMPO", 20);
                game.WaitText("**/QuestionCounter/_remainingQuestionsText", "7");

                PlayTests.AnswerUntil(game, false, ExtraQuestions + "RejectButton");
                var coins = game.Coins;
                game.Click(ExtraQuestions + "RejectButton");
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡NO HAS COMPLETADO EL NIVEL!");
                Frames.Run(2);
                Assert.Equal(coins, game.Coins);
            }
        }

        /// <summary>
        /// Taps a dealt card whose category passes and waits for its answers to come in; with no such
        /// card dealt, answers the first card, right or wrong as asked, and returns false.
        /// </summary>
        internal static bool Pick(GameStart game, Func<string, bool> category, bool otherwiseRight = true)
        {
            return PickCard(game, dealt => Array.FindIndex(dealt, card => card != null && category(card.Category)), otherwiseRight);
        }

        /// <summary>Answers right the dealt card that deals the most damage, as a player out to win would.</summary>
        internal static void AnswerStrongest(GameStart game)
        {
            PickCard(game, dealt => Array.IndexOf(dealt, dealt.Where(card => card != null).OrderByDescending(card => card.Damage).First()), true);
            PlayTests.AnswerShown(game, true);
        }

        /// <summary>Waits for the deal and taps the card chosen from the dealt ones (null where none shows), if any.</summary>
        private static bool PickCard(GameStart game, Func<Ui.Screens.Battle.GameplayPresenter.CategoryQuestionId[], int> choose, bool otherwiseRight)
        {
            Frames.Until(() => game.WaitFor("**/LowerHalf/Categories/Category1").GetComponent<Ui.Widgets.CategoryButtonView>().GetCategoryQuestionId() != null);
            Frames.Run(2.5f);
            var cards = Enumerable.Range(1, 4).Select(k => "**/LowerHalf/Categories/Category" + k).ToArray();
            var chosen = choose(cards.Select(c => game.IsShown(c)
                ? game.WaitFor(c).GetComponent<Ui.Widgets.CategoryButtonView>().GetCategoryQuestionId() : null).ToArray());
            if (chosen < 0)
            {
                PlayTests.Answer(game, otherwiseRight);
                return false;
            }
            game.Click(cards[chosen]);
            // Answers and power-ups take taps once the answers are in.
            Frames.Until(() => game.WaitFor("**/PowerUps/PowerUp1/Button").GetComponent<UnityEngine.UI.Button>().interactable, 5);
            return true;
        }

        internal static void UsePowerUp(GameStart game, Func<GameEntity, bool> kind)
        {
            var powerUp = Contexts.sharedInstance.game.GetEntities().First(e => e.hasPowerUp && kind(e));
            for (var i = 0; i < 8 && !Pick(game, powerUp.category.Values.Contains); i++) { }
            game.Click("**/PowerUps/PowerUp" + powerUp.powerUp.Slot + "/Button");
        }

        [Fact]
        public void EachPowerUpDoesWhatItsSystemSays()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                var deck = new[] { "MELA03", "MELA08", "MELA01", "MELA02" }.Select((code, i) =>
                    new UpdateCardSlotRequest { position = i + 1, cardCode = code }).ToList();
                game.AskServer((c, u, s) => c.UpdateDeck(u, s, new UpdateDeckRequest { updateCardSlotRequests = deck }));
                game.Launch().WaitFor("**/MainScreen(Clone)");
                Frames.Run(3);
                StartLevelTwo(game);
                var answers = Enumerable.Range(1, 4).Select(k => "**/Answers/Answer" + k).ToArray();

                // The bomb takes out one wrong answer.
                UsePowerUp(game, e => e.isBombPowerUp);
                Assert.Equal(1, answers.Count(a => !game.WaitFor(a).GetComponent<UnityEngine.UI.Button>().interactable));
                PlayTests.AnswerShown(game, true);

                // Extra time freezes the question's clock.
                UsePowerUp(game, e => e.isExtendQuestionTimePowerUp);
                Assert.True(game.IsShown("**/FrozenTime"));
                var time = game.Text("**/QuestionTime");
                Frames.Run(3);
                Assert.Equal(time, game.Text("**/QuestionTime"));
                PlayTests.AnswerShown(game, true);

                // A second chance lets a wrong answer be tried again.
                UsePowerUp(game, e => e.isSecondChancePowerUp);
                PlayTests.AnswerShown(game, false, "¡Vuelve a intentarlo!");
                Frames.Run(3);
                PlayTests.AnswerShown(game, true);

                // Skipping passes the question by without using one up: the cards are dealt again.
                UsePowerUp(game, e => e.isSkipQuestionPowerUp);
                var left = game.Text("**/QuestionCounter/_remainingQuestionsText");
                game.WaitFor("**/LowerHalf/Categories/Category1");
                Assert.Equal(left, game.Text("**/QuestionCounter/_remainingQuestionsText"));
            }
        }
    }
}
