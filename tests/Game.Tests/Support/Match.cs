using System;
using System.Linq;
using Game.Tutorial;
using Ui.Screens.Battle;
using Ui.Widgets;
using UnityEngine;
using Xunit;

namespace Game.Tests.Support
{
    /// <summary>A player's moves in a match: starting it, picking cards, answering, power-ups, quitting.</summary>
    public static class Match
    {
        private const string FirstCard = "**/LowerHalf/Categories/Category1";

        /// <summary>As a player who has used a power-up before: the first power-up's lesson does not pause the match.</summary>
        public static void SkipPowerUpLesson()
        {
            PlayerPrefs.SetString(HighlightFirstPowerUpSystem.PowerUpTutorialKey, "true");
        }

        /// <summary>Plays from the main screen and closes the level's briefing (with its button, or the back key).</summary>
        public static void Start(GameStart game, bool byBackKey = false)
        {
            game.Click("**/MainScreen(Clone)/BattleButton");
            if (!byBackKey)
            {
                game.Click("**/LevelObjectivePopup(Clone)/CloseButton");
                return;
            }
            game.WaitFor("**/LevelObjectivePopup(Clone)/CloseButton");
            Input.PressKey(KeyCode.Escape);
            game.WaitGone("**/LevelObjectivePopup(Clone)");
        }

        /// <summary>Quits the match as a give-up and waits for the main screen to take taps (a frame after it shows).</summary>
        public static void Quit(GameStart game)
        {
            game.Click("**/BattleTopBar/QuitButton");
            game.Click("**/QuitLevelPopUp(Clone)/AcceptButton");
            game.WaitFor("**/MainScreen(Clone)");
            Frames.Run(1);
        }

        /// <summary>Picks the first category card and answers its question, right or wrong, as the battle judges it.</summary>
        public static void Answer(GameStart game, bool right)
        {
            PickCard(game, dealt => 0);
            AnswerShown(game, right);
        }

        /// <summary>Answers the question shown, right or wrong, and checks the result the screen shows.</summary>
        public static void AnswerShown(GameStart game, bool right, string result = null)
        {
            var answer = Contexts.sharedInstance.game.GetGroup(GameMatcher.Answer).GetEntities()
                .First(e => !e.isDestroying && !e.isDisabled && e.isCorrect == right).answer.Index + 1;
            game.Click("**/Answers/Answer" + answer, 0.5f);
            Assert.Equal(result ?? (right ? "¡Correcto!" : "Incorrecto"), game.Text("**/QuestionResult"));
        }

        /// <summary>Answers the first card's questions, right or wrong, until the pattern shows.</summary>
        public static void AnswerUntil(GameStart game, bool right, string shown)
        {
            for (var i = 0; i < 30 && !game.IsShown(shown); i++)
            {
                Frames.Until(() => game.IsShown(FirstCard) || game.IsShown(shown));
                if (!game.IsShown(shown)) Answer(game, right);
            }
            game.WaitFor(shown);
        }

        /// <summary>
        /// Taps a dealt card whose category passes and waits for its answers to come in; with no such
        /// card dealt, answers the card that deals the least damage, right or wrong as asked, and returns false.
        /// </summary>
        public static bool Pick(GameStart game, Func<string, bool> category, bool otherwiseRight = true)
        {
            var found = false;
            PickCard(game, dealt =>
            {
                var index = Array.FindIndex(dealt, card => card != null && category(card.Category));
                found = index >= 0;
                return found ? index : Array.IndexOf(dealt, dealt.Where(card => card != null).OrderBy(card => card.Damage).First());
            });
            if (!found) AnswerShown(game, otherwiseRight);
            return found;
        }

        /// <summary>Answers right the dealt card that deals the most damage, as a player out to win would.</summary>
        public static void AnswerStrongest(GameStart game)
        {
            PickCard(game, dealt => Array.IndexOf(dealt, dealt.Where(card => card != null).OrderByDescending(card => card.Damage).First()));
            AnswerShown(game, true);
        }

        /// <summary>Picks a card of the category of a power-up of the given kind (answering right until one is dealt) and uses it.</summary>
        public static void UsePowerUp(GameStart game, Func<GameEntity, bool> kind)
        {
            var powerUp = Contexts.sharedInstance.game.GetEntities().First(e => e.hasPowerUp && kind(e));
            for (var i = 0; i < 8 && !Pick(game, powerUp.category.Values.Contains); i++) { }
            game.Click("**/PowerUps/PowerUp" + powerUp.powerUp.Slot + "/Button");
        }

        /// <summary>
        /// Waits for the deal to settle (a card weak to the enemy takes taps only after its weakness animation, 2 s
        /// after the deal), then taps the card chosen from the dealt ones (null where none shows) and waits for its
        /// answers to come in.
        /// </summary>
        private static void PickCard(GameStart game, Func<GameplayPresenter.CategoryQuestionId[], int> choose)
        {
            Frames.Until(() => game.WaitFor(FirstCard).GetComponent<CategoryButtonView>().GetCategoryQuestionId() != null);
            Frames.Run(2.5f);
            var cards = Enumerable.Range(1, 4).Select(k => "**/LowerHalf/Categories/Category" + k).ToArray();
            var chosen = choose(cards.Select(c => game.IsShown(c)
                ? game.WaitFor(c).GetComponent<CategoryButtonView>().GetCategoryQuestionId() : null).ToArray());
            game.Click(cards[chosen]);
            // Answers and power-ups take taps once the answers are in.
            Frames.Until(() => game.WaitFor("**/PowerUps/PowerUp1/Button").GetComponent<UnityEngine.UI.Button>().interactable, 5);
        }
    }
}
