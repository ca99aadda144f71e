/*
 * Tests for a social team event and for timed boosts. The event test joins an event, wins a match
 * so that a boss counts for the team, and then moves the game's clock forward to reach the event's
 * end. At that point the coins are checked against the result shown. The boost test activates an
 * unlimited-energy boost, checks that spending energy costs nothing while the boost is active, and
 * then checks that energy is spent again once the clock has passed the boost's duration.
 */
using System;
using Boost;
using Data.Model.Requests;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Jobs
{
    public class SocialEventTests
    {
        [Fact]
        public void AJoinedEventCountsTheBossesOfAMatchWonAndAtItsEndShowsTheResultAndItsCoins()
        {
            using (var game = new GameStart().ReturningPlayer(4))
            {
                // Joins the event offered on the main screen.
                game.Click("**/JoinEventPopup(Clone)/AcceptButton");
                Match.SkipPowerUpLesson();
                // A player who has given a name, so the next level's profile form stays away.
                game.AskServer((c, u, s) => c.UpdateUserProfile(u, s, new UpdateUserProfileRequest { username = "Ana", age = 30, gender = "F" }));
                game.Launch().WaitFor("**/MainScreen(Clone)");
                // Lets the main screen run 3 s after the relaunch before the match starts.
                Frames.Run(3);

                // A match won adds its boss to the player's team.
                Match.Start(game);
                const string matchOver = "**/MatchOverScreen(Clone)/DoneButton", extraQuestions = "**/ExtraQuestionsPopUp(Clone)/AcceptButton";
                // The loop allows at most 20 rounds; each round waits for a card, the
                // extra-questions popup or the match-over screen.
                for (var i = 0; i < 20 && !game.IsShown(matchOver); i++)
                {
                    Frames.Until(() => game.IsShown("**/LowerHalf/Categories/Category1") || game.IsShown(matchOver) || game.IsShown(extraQuestions));
                    // The extra-questions popup is accepted when it shows; otherwise the strongest
                    // dealt card is answered correctly.
                    if (game.IsShown(extraQuestions)) game.Click(extraQuestions);
                    else if (!game.IsShown(matchOver)) Match.AnswerStrongest(game);
                }
                game.WaitText("**/MatchOverScreen(Clone)/Body", "¡COMPLETO!");
                game.Click(matchOver);
                // The spin button is given 4 s to settle so that the roulette can finish before
                // the main screen is awaited.
                game.Click("**/RouletteScreen(Clone)/Roulette/SpinButton", 4);
                game.WaitFor("**/MainScreen(Clone)");
                Frames.Run(1); // the main screen takes taps once it has started
                game.Click("**/SocialEvent/SocialEventProgress/View/StatusButton");
                game.WaitText("**/TeamsEventPopup(Clone)/**/PlayerProgress/Value", "1");
                // Coins are read before the clock moves, so that any reward from the event shows
                // as a rise.
                var coins = game.Coins;

                // MoveClock adds an hour to the game's time provider and runs 1.5 s of frames,
                // which is expected to end the event.
                game.MoveClock(TimeSpan.FromHours(1));
                game.WaitFor("**/SocialEventResultPopup(Clone)");
                // Only the winning team's players earn the event's coins.
                var title = game.Text("**/SocialEventResultPopup(Clone)/Title");
                // Either outcome is accepted: after a win the coins must rise; after a loss they
                // must stay the same.
                if (title == "¡Tu equipo ha ganado!") Frames.Until(() => game.Coins > coins);
                else
                {
                    Assert.Equal("Tu equipo no ha ganado", title);
                    // After a loss the game gets 2 s more, so that a late grant would show up
                    // before the balance is compared.
                    Frames.Run(2);
                    Assert.Equal(coins, game.Coins);
                }
            }
        }

        [Fact]
        public void AnActiveBoostLastsItsDurationThenExpires()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Component.GetActivateBoostAction().Execute("UNLIMITEDENERGY");
                var boosts = game.Component.GetActiveBoostDomainService();
                // HasValue tells an active effect from one that is absent: only the boost that was
                // activated has a value.
                Assert.True(boosts.Execute(BoostEffect.UnlimitedEnergy).HasValue());
                Assert.False(boosts.Execute(BoostEffect.AutoBomb).HasValue());
                game.Component.GetPlayerEnergyRepository().ConsumeEnergy();
                // Energy stays at 5 after ConsumeEnergy while the unlimited-energy boost is
                // active.
                Assert.Equal(5, game.Component.GetPlayerEnergyRepository().GetPlayerEnergyObservable().Value);

                // 61 minutes passes the boost's one-hour duration by a minute.
                game.MoveClock(TimeSpan.FromMinutes(61));
                Assert.False(boosts.Execute(BoostEffect.UnlimitedEnergy).HasValue());
                game.Component.GetPlayerEnergyRepository().ConsumeEnergy();
                // With the boost expired, the same ConsumeEnergy call takes energy from 5 to 4.
                Assert.Equal(4, game.Component.GetPlayerEnergyRepository().GetPlayerEnergyObservable().Value);
            }
        }
    }
}
