/*
 * Tests for the settings popup, the profile form and the worlds screen, each driven through the
 * game's own UI with the GameStart helpers. Every test starts a player who has already won a set
 * number of levels on the server and finds controls by hierarchy patterns. Tests that check what
 * persists call Launch again on the same data folder and read the restored state. OpenSettings is
 * the shared way into the settings popup; the checks that run after it are appended to the
 * Settings pattern.
 */
using Game.Tests.Support;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Jobs
{
    public class PreferencesTests
    {
        /// <summary>
        /// Pattern of the settings popup; the tests append child names to it to reach its controls.
        /// </summary>
        private const string Settings = "**/UserPreferencesPopup(Clone)";

        /// <summary>
        /// Opens the settings popup from the top bar and waits until it is active, so the next
        /// clicks find its controls.
        /// </summary>
        private static void OpenSettings(GameStart game)
        {
            // The mission popup is accepted only when it is shown, so this helper works whether or
            // not the start brought it up.
            if (game.IsShown("**/MissionPopup(Clone)")) game.Click("**/MissionPopup(Clone)/AcceptButton");
            game.Click("**/TopBar(Clone)/ConfigurationButton");
            game.WaitFor(Settings);
        }

        [Fact]
        public void SettingsAreKeptAcrossARestartAndSupportOpensWithTheGamesDetails()
        {
            // ReturningPlayer(2) signs in, wins levels 1 and 2 on the server, and relaunches to
            // the main screen.
            using (var game = new GameStart().ReturningPlayer(2))
            {
                OpenSettings(game);
                game.Click(Settings + "/MusicToggle");
                game.Click(Settings + "/PushNotificationToggle/Toggle");
                // Drag reports whether anything took the drag, so a missing or blocked slider
                // fails here rather than at a later check.
                Assert.True(UiInput.Drag(game.WaitFor(Settings + "/SoundBar/Slider"), new Vector2(-150, 0)));
                game.Click(Settings + "/Support");
                // LastOpenedUrl holds the link the Support button opened; 1.0.0 is the version
                // that Launch sets by default.
                Assert.Contains("app_game_version=1.0.0&app_platform=", Application.LastOpenedUrl);
                Assert.Contains("app_language=es", Application.LastOpenedUrl);
                game.Click(Settings + "/CloseBtn");
                game.WaitGone(Settings);

                // The relaunch reuses the data folder, so the checks below see only what was saved
                // before it.
                game.Launch().WaitFor("**/MainScreen(Clone)");
                OpenSettings(game);
                Assert.False(game.WaitFor(Settings + "/MusicToggle").GetComponent<ToggleView>().IsOn());
                // With music off, its volume slider is expected to be disabled too.
                Assert.False(game.WaitFor(Settings + "/MusicBar/Slider").GetComponent<Slider>().interactable);
                Assert.False(game.WaitFor(Settings + "/PushNotificationToggle/Toggle").GetComponent<Toggle>().isOn);
                Assert.Equal(1f, game.WaitFor(Settings + "/SoundBar/Slider").GetComponent<Slider>().value);
                // With push notifications off, nothing is scheduled after the restart.
                Assert.Empty(UTNotifications.Manager.Instance.Scheduled);
            }
        }

        [Fact]
        public void TheChosenLanguageShowsInSettingsAndStaysAfterARestartAndAMusicChange()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                OpenSettings(game);
                game.Click(Settings + "/LanguageBtn");
                // The first language item reads Español; the second is then picked, and the
                // button's label must switch to English.
                Assert.Equal("Español", game.WaitFor("**/Languages/LanguageItem(Clone)#1").GetComponentInChildren<Text>().text);
                game.Click("**/Languages/LanguageItem(Clone)#2");
                game.WaitGone("**/SelectLanguagePopup(Clone)");
                game.WaitText(Settings + "/LanguageBtn/Label", "English");

                game.Launch().WaitFor("**/MainScreen(Clone)");
                OpenSettings(game);
                // A music change and a further relaunch check that saving another preference
                // leaves the chosen language in place.
                game.Click(Settings + "/MusicToggle");
                game.Launch().WaitFor("**/MainScreen(Clone)");
                OpenSettings(game);
                game.WaitText(Settings + "/LanguageBtn/Label", "English");
            }
        }

        [Fact]
        public void TheProfileFormKeepsItsReasonsUntilValidThenSendsTheProfile()
        {
            // After five wins the start is expected to show the profile form without being opened.
            using (var game = new GameStart().ReturningPlayer(5))
            {
                const string form = "**/PolicyAndServicePopup(Clone)";
                game.Click(form + "/ConfirmButton");
                // Confirming the empty form shows all three reasons at once and keeps the form
                // open.
                Assert.True(game.IsShown(form + "/NameError") && game.IsShown(form + "/AgeError") && game.IsShown(form + "/GenderError"));

                UiInput.Type(game.WaitFor(form + "/Name"), "Ana");
                UiInput.Drag(game.WaitFor(form + "/Age"), new Vector2(-2550, 0));
                // Other is tapped before Female, so the form must keep only the last gender
                // chosen.
                game.Click(form + "/Other");
                game.Click(form + "/Female");
                game.Click(form + "/PrivacyLink");
                Assert.Contains("privacy", Application.LastOpenedUrl);
                game.Click(form + "/ConfirmButton");
                game.WaitGone(form);
                game.WaitFor("**/MainScreen(Clone)");
                // The username reaches the repository only after the server has answered, so the
                // test polls for it frame by frame.
                Frames.Until(() => game.Component.GetUserRepository().Get().HasUsername());
            }
        }

        [Fact]
        public void TheWorldsScreenShowsEachWorldsLevelsAndReturnsToTheMainScreen()
        {
            using (var game = new GameStart().ReturningPlayer(2))
            {
                // Unlike OpenSettings, the mission popup is clicked unconditionally; Click fails
                // if it does not show within WaitFor's 30 s.
                game.Click("**/MissionPopup(Clone)/AcceptButton");
                game.Click("**/MainScreen(Clone)/WorldsButton");
                game.WaitFor("**/WorldVisualizerScreen(Clone)");
                Assert.False(game.IsShown("**/MainScreen(Clone)"));
                // World 1 is expected to list levels 1 to 4, and world 2 levels 5 and 6.
                game.WaitText("**/WorldVisualizerScreen(Clone)/**/World1/Levels", "Niveles 1-4");
                game.WaitText("**/WorldVisualizerScreen(Clone)/**/World2/Levels", "Niveles 5-6");
                game.Click("**/WorldVisualizerScreen(Clone)/BackButton");
                game.WaitFor("**/MainScreen(Clone)");
            }
        }
    }
}
