/*
 * End-to-end tests of the game's start. They cover a new player's first start, a returning
 * player's sign-in, energy refill, the minimum version check, a start with no server reachable,
 * back-key handling, and a session taken by another device. Each test builds its own GameStart,
 * with its own data folder and server process, and drives the game through clicks, key presses and
 * frames.
 */
using System.IO;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    public class StartTests
    {
        [Fact]
        public void ANewPlayerIsSignedInAndSentStraightToTheFirstBattle()
        {
            // A bare Launch on a fresh data folder starts the game as a player with no saved
            // account.
            using (var game = new GameStart().Launch())
            {
                game.WaitFor("**/SplashScreen(Clone)");
                game.WaitFor("**/SearchingOpponentScreen(Clone)");
                game.WaitFor("**/GameplayScreen(Clone)");
                game.WaitFor("**/WelcomePopUp(Clone)");
                Assert.False(string.IsNullOrEmpty(game.Component.GetUserRepository().Get().SessionId));
                // Signing in stores a session and writes the credentials file into the test's data
                // folder.
                Assert.True(File.Exists(Path.Combine(game.DataPath, "UserCredentials.dat")));
            }
        }

        [Fact]
        public void AReturningPlayerSignsBackInAsTheSameUserToTheMainHub()
        {
            using (var game = new GameStart())
            {
                game.Launch().WaitFor("**/SearchingOpponentScreen(Clone)");
                var userId = game.Component.GetUserRepository().Get().UserId;
                // Winning levels 1 and 2 on the server leaves the player at level 3 after the
                // relaunch.
                game.WinOnServer(2, 1);

                game.Launch().WaitFor("**/MainScreen(Clone)");
                Assert.Equal(userId, game.Component.GetUserRepository().Get().UserId);
                game.WaitText("**/MainScreen(Clone)/Level", "Nivel 3");
                // The top bar must show the same coin count that the repository holds.
                Assert.Equal(game.Coins.ToString(), game.Text("**/TopBar(Clone)/SoftCurrency/SoftCurrencyText"));
                Assert.Equal("5", game.Text("**/TopBar(Clone)/Energy/EnergyText"));
                Assert.True(game.IsShown("**/DockScreen(Clone)/DockContent/DockButton(Clone)#2"));
            }
        }

        [Fact]
        public void SpentEnergyRefillsOneUnitPerCooldown()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Component.GetPlayerEnergyRepository().ConsumeEnergy();
                // One frame after energy is consumed, the top bar reads 4.
                Frames.Run(1);
                Assert.Equal("4", game.Text("**/TopBar(Clone)/Energy/EnergyText"));
                // 600 engine seconds is 6000 steps of 0.1 s; by then one unit has come back and
                // the bar reads 5.
                Frames.Run(600);
                Assert.Equal("5", game.Text("**/TopBar(Clone)/Energy/EnergyText"));
            }
        }

        [Fact]
        public void AClientBelowTheServersMinimumVersionIsSentToTheStore()
        {
            // Passing 0.0.1 to Launch sets Application.version, which the server's minimum version
            // is checked against.
            using (var game = new GameStart().Launch("0.0.1"))
            {
                Assert.Equal("Nueva versión", game.Text("**/GenericPopup(Clone)/Title"));
                game.Click("**/GenericPopup(Clone)/AcceptButton");
                Assert.StartsWith("market://", Application.LastOpenedUrl);
                Assert.False(game.IsShown("**/MainScreen(Clone)"));
            }
        }

        [Fact]
        public void WithTheServerDownTheStartShowsTheErrorAndAcceptingQuits()
        {
            using (var game = new GameStart())
            {
                // Overwrites the server address in the data folder before the launch, so the start
                // cannot reach the test's server.
                File.WriteAllText(Path.Combine(game.DataPath, "rest_url.txt"), "http://127.0.0.1:9/");
                game.Launch();
                // The error popup may take longer than WaitFor's default 30 s, so the wait is
                // raised to 120 engine seconds.
                game.WaitFor("**/GenericPopup(Clone)", 120);
                // Quitting is requested only after the popup is accepted.
                Assert.False(EngineLoop.QuitRequested);
                game.Click("**/GenericPopup(Clone)/AcceptButton");
                Assert.True(EngineLoop.QuitRequested);
            }
        }

        [Fact]
        public void BackClosesTheTopPopupThenQuitsFromTheMainScreen()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                game.Click("**/TopBar(Clone)/ConfigurationButton");
                game.WaitFor("**/UserPreferencesPopup(Clone)");
                // The first Escape closes only the top popup; the second, pressed on the main
                // screen, requests a quit within half a second.
                Input.PressKey(KeyCode.Escape);
                game.WaitGone("**/UserPreferencesPopup(Clone)");
                Assert.False(EngineLoop.QuitRequested);
                Input.PressKey(KeyCode.Escape);
                Frames.Run(0.5f);
                Assert.True(EngineLoop.QuitRequested);
            }
        }

        [Fact]
        public void ASessionTakenElsewhereRestartsTheGameToTheSplashAndSignsBackIn()
        {
            using (var game = new GameStart().ReturningPlayer(1))
            {
                var user = game.Component.GetUserRepository().Get();
                // The server login from another device ends the game's session; the upgrade
                // request below is the next server call made with it.
                game.SignInElsewhere(user);
                game.Click("**/DockContent/DockButton(Clone)#2", 1);
                game.Click("**/GridDeck/MELA02");
                game.Click("**/CardContextualMenu(Clone)/UpgradeButton");
                game.Click("**/UnitStatsScreen(Clone)_MELA02/UpgradeButton");
                game.Click("**/GenericPopup(Clone)/AcceptButton");
                game.WaitFor("**/SplashScreen(Clone)");
                game.WaitFor("**/MainScreen(Clone)");
                Assert.Equal(user.UserId, game.Component.GetUserRepository().Get().UserId);
                // The game signs back in as the same user, but with a new session.
                Assert.NotEqual(user.SessionId, game.Component.GetUserRepository().Get().SessionId);
            }
        }
    }
}
