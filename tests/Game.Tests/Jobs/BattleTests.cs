/*
 * Drives whole matches through the UI of a running game: running out of questions and then buying
 * or refusing more, a question timing out, and the effect of each power-up. StartLevelTwo skips
 * the power-up lesson and starts a match through Match. The tests then click scene paths, wait for
 * texts, and read coin figures that follow the server's answers.
 */
using System;
using System.Linq;
using Data.Model.Requests;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Jobs
{
    public class BattleTests
    {
        /// <summary>
        /// Scene path prefix of the extra-questions popup, used for its accept and reject buttons.
        /// </summary>
        private const string ExtraQuestions = "**/ExtraQuestionsPopUp(Clone)/";

        /// <summary>
        /// Skips the lesson before Match.Start. With byBackKey the briefing is closed with the back
        /// key instead of its close button. Returns the same game so a using block can take the
        /// result.
        /// </summary>
        private static GameStart StartLevelTwo(GameStart game, bool byBackKey = false)
        {
            Match.SkipPowerUpLesson();
            Match.Start(game, byBackKey);
            return game;
        }

        [Fact]
        public void RunningOutOfQuestionsOffersFiveMoreForCoinsOnTheServerAndThenEndsInALoss()
        {
            using (var game = StartLevelTwo(new GameStart().ReturningPlayer(1)))
            {
                // Answers wrongly until the offer of more questions appears.
                Match.AnswerUntil(game, false, ExtraQuestions + "AcceptButton");
                // The price shown is "50", and the balance below is then polled until it drops by
                // exactly 50.
                Assert.Equal("50", game.Text(ExtraQuestions + "AcceptButton/Cost"));
                var coins = game.Coins;
                game.Click(ExtraQuestions + "AcceptButton");
                // The coins left are the server's figure, from its answer to the spending.
                Frames.Until(() => game.Coins == coins - 50);
                // Five questions remain after the purchase.
                game.WaitText("**/QuestionCounter/_remainingQuestionsText", "5");

                Match.AnswerUntil(game, false, "**/MatchOverScreen(Clone)/Body");
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡NO HAS COMPLETADO EL NIVEL!");
                // Running out a second time ends the match with no new offer.
                Assert.False(game.IsShown(ExtraQuestions + "AcceptButton"));
            }
        }

        [Fact]
        public void AQuestionLeftUnansweredTimesOutAndRefusingTheExtraQuestionsEndsInALoss()
        {
            // The briefing closed by the back key starts the round as its close button does.
            using (var game = StartLevelTwo(new GameStart().ReturningPlayer(1), byBackKey: true))
            {
                // Picks any category and then leaves the question unanswered until the timeout
                // text shows; the counter then reads 7.
                Match.Pick(game, category => true);
                game.WaitText("**/QuestionResult", "SE ACABÓ EL TIEMPO", 20);
                game.WaitText("**/QuestionCounter/_remainingQuestionsText", "7");

                Match.AnswerUntil(game, false, ExtraQuestions + "RejectButton");
                var coins = game.Coins;
                game.Click(ExtraQuestions + "RejectButton");
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡NO HAS COMPLETADO EL NIVEL!");
                // Two more seconds pass with the balance unchanged, so refusing the offer costs
                // nothing.
                Frames.Run(2);
                Assert.Equal(coins, game.Coins);
            }
        }

        [Fact]
        public void EachPowerUpDoesWhatItsSystemSays()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                // Four cards in slots 1 to 4 are saved on the server through UpdateDeck before the
                // launch, so the match is played with this deck.
                var deck = new[] { "MELA03", "MELA08", "MELA01", "MELA02" }.Select((code, i) =>
                    new UpdateCardSlotRequest { position = i + 1, cardCode = code }).ToList();
                game.AskServer((c, u, s) => c.UpdateDeck(u, s, new UpdateDeckRequest { updateCardSlotRequests = deck }));
                game.Launch().WaitFor("**/MainScreen(Clone)");
                Frames.Run(3);
                StartLevelTwo(game);
                var answers = Enumerable.Range(1, 4).Select(k => "**/Answers/Answer" + k).ToArray();

                // The bomb takes out one wrong answer.
                Match.UsePowerUp(game, e => e.isBombPowerUp);
                // Exactly one of the four answer buttons becomes non-interactable.
                Assert.Equal(1, answers.Count(a => !game.WaitFor(a).GetComponent<UnityEngine.UI.Button>().interactable));
                // A power-up's question answered wrong (its unit's power-up is used) leaves the enemy standing for the next.
                Match.AnswerShown(game, false);

                // Extra time freezes the question's clock.
                Match.UsePowerUp(game, e => e.isExtendQuestionTimePowerUp);
                Assert.True(game.IsShown("**/FrozenTime"));
                // The time text reads the same after three seconds, so the clock is stopped.
                var time = game.Text("**/QuestionTime");
                Frames.Run(3);
                Assert.Equal(time, game.Text("**/QuestionTime"));
                Match.AnswerShown(game, false);

                // A second chance lets a wrong answer be tried again.
                Match.UsePowerUp(game, e => e.isSecondChancePowerUp);
                // The wrong answer shows the retry message. After three seconds, a right answer to
                // the same question is accepted.
                Match.AnswerShown(game, false, "¡Vuelve a intentarlo!");
                Frames.Run(3);
                Match.AnswerShown(game, true);

                // Skipping passes the question by without using one up: the cards are dealt again.
                Match.UsePowerUp(game, e => e.isSkipQuestionPowerUp);
                // The remaining count read before the categories are dealt again must still match
                // once they are shown.
                var left = game.Text("**/QuestionCounter/_remainingQuestionsText");
                game.WaitFor("**/LowerHalf/Categories/Category1");
                Assert.Equal(left, game.Text("**/QuestionCounter/_remainingQuestionsText"));
            }
        }
    }
}
