using System;
using Boost;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Jobs
{
    public class SocialEventTests
    {
        [Fact]
        public void AJoinedEventShowsTheStandingsAndAtItsEndTheResultAndItsCoins()
        {
            using (var game = new GameStart().ReturningPlayer(4))
            {
                game.Click("**/JoinEventPopup(Clone)/AcceptButton");
                game.Click("**/SocialEvent/SocialEventProgress/View/StatusButton");
                game.WaitFor("**/TeamsEventPopup(Clone)");
                var coins = game.Coins;

                game.MoveClock(TimeSpan.FromHours(1));
                game.WaitFor("**/SocialEventResultPopup(Clone)");
                // Only the winning team's players earn the event's coins.
                var title = game.Text("**/SocialEventResultPopup(Clone)/Title");
                if (title == "¡Tu equipo ha ganado!") Frames.Until(() => game.Coins > coins);
                else
                {
                    Assert.Equal("Tu equipo no ha ganado", title);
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
                Assert.True(boosts.Execute(BoostEffect.UnlimitedEnergy).HasValue());
                Assert.False(boosts.Execute(BoostEffect.AutoBomb).HasValue());
                game.Component.GetPlayerEnergyRepository().ConsumeEnergy();
                Assert.Equal(5, game.Component.GetPlayerEnergyRepository().GetPlayerEnergyObservable().Value);

                game.MoveClock(TimeSpan.FromMinutes(61));
                Assert.False(boosts.Execute(BoostEffect.UnlimitedEnergy).HasValue());
                game.Component.GetPlayerEnergyRepository().ConsumeEnergy();
                Assert.Equal(4, game.Component.GetPlayerEnergyRepository().GetPlayerEnergyObservable().Value);
            }
        }
    }
}
