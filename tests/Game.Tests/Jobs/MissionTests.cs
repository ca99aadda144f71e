/*
 * Drives a returning player's missions and daily reward. It covers a mission that counts right
 * history answers across matches and pays coins from the server, a mission that runs out with its
 * notifications swapped while the next mission counts power-ups, and a daily reward that only
 * opens once its wait is over. Time is moved with game.MoveClock or by editing PlayerPrefs, and
 * notifications are read from the Scheduled map of UTNotifications.Manager.
 */
using System;
using System.Linq;
using Boost;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class MissionTests
    {
        [Fact]
        public void AMissionCountsTheMatchsAnswersAndGrantsItsCoinsOnTheServer()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                Assert.Equal("Historiador", game.Text("**/MissionPopup(Clone)/Title"));
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                // Accepting the mission schedules at least one notification.
                Assert.True(UTNotifications.Manager.Instance.Scheduled.Count > 0);
                game.Click("**/UnlockCharacterPopUp(Clone)/AcceptButton");
                Match.SkipPowerUpLesson();
                var coins = game.Coins;
                // A level deals a history question about one in six: the mission takes two matches,
                // each given up after its history questions, other questions answered wrong.
                for (var right = 0; right < 3;)
                {
                    Match.Start(game);
                    for (var asked = 0; asked < 7 && right < 3; asked++)
                    {
                        // If Pick returns false, no answer is given here, but the question still
                        // counts toward the seven. If it returns true, the shown question is
                        // answered right.
                        if (!Match.Pick(game, category => category == "HIS", false)) continue;
                        Match.AnswerShown(game, true);
                        right++;
                    }
                    // Each match is quit, and the outer loop starts another until three right
                    // answers have been counted in total.
                    Match.Quit(game);
                }
                game.WaitFor("**/MissionCompletePopUp(Clone)");
                // The reward raises the balance by exactly 50.
                Frames.Until(() => game.Coins == coins + 50);
            }
        }

        [Fact]
        public void AMissionWhoseTimeRunsOutShowsTheIncompletePopupAndTheNextCountsAMatchsPowerUps()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                // Moving the clock one hour forward makes the mission run out.
                game.MoveClock(TimeSpan.FromHours(1));
                game.WaitFor("**/MissionIncompletePopup(Clone)");
                // The mission's end, met by its timer, takes back its failure notice and announces the next mission.
                var scheduled = UTNotifications.Manager.Instance.Scheduled.Keys;
                Assert.DoesNotContain(Notification.NotificationService.GetNotificationIdByType(Notification.NotificationType.MissionFailed), scheduled);
                Assert.Contains(Notification.NotificationService.GetNotificationIdByType(Notification.NotificationType.MissionAvailable), scheduled);

                // The next mission, once its wait is over, counts the power-ups used in a match.
                game.Click("**/MissionIncompletePopup(Clone)/AcceptButton");
                // Eleven minutes later, a relaunch shows the next mission, titled "¡Bum!".
                game.MoveClock(TimeSpan.FromMinutes(11));
                game.Launch().WaitText("**/MissionPopup(Clone)/Title", "¡Bum!");
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                Match.SkipPowerUpLesson();
                var coins = game.Coins;
                Match.Start(game);
                Match.UsePowerUp(game, e => e.isBombPowerUp);
                Match.Quit(game);
                game.WaitFor("**/MissionCompletePopUp(Clone)");
                // Using one bomb completes this mission, and its reward is 40 coins.
                Frames.Until(() => game.Coins == coins + 40);
            }
        }

        [Fact]
        public void TheDailyRewardGrantsABoostOnlyOnceItsTimeHasCome()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                game.Click("**/MainScreen(Clone)/DailyReward/ClaimButton");
                // Claiming too early shows only a popup whose body starts with "¡Podrás abrirlo
                // en", and no reward popup.
                Assert.StartsWith("¡Podrás abrirlo en", game.Text("**/GenericPopup(Clone)/Body"));
                game.Click("**/GenericPopup(Clone)/AcceptButton");
                Assert.False(game.IsShown("**/DailyRewardPopup(Clone)"));

                // Moves the stored start time back 86400 seconds, one day, so the reward is due.
                PlayerPrefs.SetInt("RewardInitialTime", PlayerPrefs.GetInt("RewardInitialTime") - 86400);
                Frames.Run(1.5f);
                game.Click("**/MainScreen(Clone)/DailyReward/ClaimButton", 1.5f);
                game.WaitFor("**/DailyRewardPopup(Clone)");
                var boosts = game.Component.GetActiveBoostDomainService();
                // Asks the boost service about every BoostEffect value and expects exactly one to
                // be active.
                var boost = Enum.GetValues(typeof(BoostEffect)).Cast<BoostEffect>().Single(e => boosts.Execute(e).HasValue());
                Frames.Until(() => game.WaitFor("**/DailyReward/ClaimButton").GetComponentInChildren<UnityEngine.UI.Text>().text.StartsWith("23:59:5"), 5);

                // The boost shows in the next match: unlimited energy in the top bar, the others in the briefing.
                game.Click("**/DailyRewardPopup(Clone)/AcceptButton");
                // Unlimited energy removes the energy text from the top bar; any other boost shows
                // its remaining time in the level briefing.
                if (boost == BoostEffect.UnlimitedEnergy) game.WaitGone("**/TopBar(Clone)/Energy/EnergyText");
                else
                {
                    game.Click("**/MainScreen(Clone)/BattleButton");
                    game.WaitFor("**/LevelObjectivePopup(Clone)/Boosts/" + boost + "/RemainingTime");
                }
            }
        }
    }
}
