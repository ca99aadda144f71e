/*
 * Runs the in-game UI test runner on a started game, filtered to the login, settings popup and
 * real-time match suites. The test waits until the runner reports that it has finished, then
 * checks that all 14 results passed; if one fails, the assertion message gives each result's name
 * and reason.
 */
using System.Linq;
using Game.Tests.Support;
using UITestRunner = Garvotor.UITester.UITestRunner;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class UITestRunnerTests
    {
        [Fact]
        public void TheLoginSettingsAndMatchStartSuitesRunAgainstTheRunningGame()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                game.Launch();
                var runner = new GameObject("UITestRunner").AddComponent<UITestRunner>();
                runner.Filter = "LoginTest,SettingsPopUpDisplaysCorrectly,StartMatchTest.StartRealTimeMatch";
                // A restart reloads the scene on the same data folder and keeps the runner's own
                // object.
                runner.RestartGame = () => UnityPlayer.Scene.Reload(game.DataPath, runner.gameObject);
                // The suites get up to 300 engine seconds to finish.
                Frames.Until(() => runner.Finished, 300);

                Assert.Equal(14, runner.Results.Count);
                Assert.True(runner.Results.All(r => r.Passed), string.Join("; ", runner.Results.Select(r => r.Name + " " + r.Reason)));
                Assert.Equal(14, runner.PassedCount);
            }
        }
    }
}
