/*
 * Builds reusable UI test steps as iterator methods that yield wait conditions for a test runner,
 * each condition finding scene objects by a path pattern. Steps chain by forwarding nested
 * enumerations: most steps enumerate DockScreenIsDisplayed, which first enumerates
 * SplashAndMainAppeared, then open the deck screen through OpenDeckScreen and wait for one card
 * object. State passes between steps through public fields that a Run fills only when enumeration
 * reaches the assigning line, so a caller must finish the nested loop before reading them, as
 * OpenDeckScreen does with DeckButton. Several classes differ only in the card name and the group
 * path they wait for.
 */
using UnityEngine.UI;
using Garvotor.UITester;

namespace Garvotor.Ui_Test.SubTests
{
    /// <summary>
    /// Reaches the deck screen from the splash screen onward, then waits for the MELA06 object to
    /// be active inside ToBeDiscoveredGroupView/CardGroup, with Timeout(5).
    /// </summary>
    public class MELA06InToBeDiscoveredGroupSubTest
    {
        public MELA06InToBeDiscoveredGroupSubTest()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            // A fresh DockScreenIsDisplayed is needed because OpenDeckScreen reads its DeckButton
            // field, which is only set at the end of that step's Run.
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            // Forwarding every yielded condition lets the runner wait on the splash, main and dock
            // screens in order before the deck button is pressed.
            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            // OpenDeckScreen presses the deck button as soon as it is called and returns one
            // combined condition; yielding it here holds the card search back until the deck
            // screen is up.
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated MELA06IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA06");
            yield return MELA06IsDisplayed.Timeout(5);
        }
    }

    /// <summary>
    /// Finds MELA08 in the deck grid, taps it, and records the info or upgrade button that shows up
    /// for it; the if/else in Run assigns only one of InfoButton and UpgradeButton, and the other
    /// keeps its previous value.
    /// </summary>
    public class MELA08IsDisplayedAndTappableInDeckGroupView
    {
        public Button MELA08Card;
        public Button InfoButton;
        public Button UpgradeButton;

        public MELA08IsDisplayedAndTappableInDeckGroupView()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated MELA08IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA08");
            yield return MELA08IsDisplayed.Timeout(5);
            // The card wait must have completed before its GameObject is read here; the Button
            // found is also kept in MELA08Card for the caller.
            MELA08Card = MELA08IsDisplayed.GameObject.GetComponent<Button>();
            Interaction.FakePress(MELA08Card);
            // Unlike the GridDeck path used to find the card, these two patterns leave the level
            // under DeckGroupView as a * wildcard and search below MELA08 for the button names.
            GameObjectActivated waitInfo = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/**/btnInfo");
            GameObjectActivated waitUpgrade = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/**/btnUpgrade");
            // Both waits are yielded as one condition joined with |; afterwards the branch depends
            // only on waitInfo.CanProceed(), so when the info wait cannot proceed the upgrade
            // wait's GameObject is read without a check of its own.
            yield return waitInfo.Timeout(5) | waitUpgrade.Timeout(5);
            if (waitInfo.CanProceed())
            {
                InfoButton = waitInfo.GameObject.GetComponent<Button>();
            }
            else
            {
                UpgradeButton = waitUpgrade.GameObject.GetComponent<Button>();
            }
        }
    }

    /// <summary>
    /// Same flow as the MELA06 step, waiting for MELA09 in the to-be-discovered card group.
    /// </summary>
    public class MELA09InToBeDiscoveredGroupSubTest
    {
        public MELA09InToBeDiscoveredGroupSubTest()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated MELA09IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA09");
            yield return MELA09IsDisplayed.Timeout(5);
        }
    }

    /// <summary>
    /// Same press-and-pick flow as the MELA08 step, for RNGA01 in the deck grid; InfoButton or
    /// UpgradeButton is set depending on whether the info wait can proceed.
    /// </summary>
    public class RNGA01IsDisplayedAndTappableInDeckGroupView
    {
        public Button RNGA01Card;
        public Button InfoButton;
        public Button UpgradeButton;

        public RNGA01IsDisplayedAndTappableInDeckGroupView()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA01IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA01");
            yield return RNGA01IsDisplayed.Timeout(5);
            RNGA01Card = RNGA01IsDisplayed.GameObject.GetComponent<Button>();
            Interaction.FakePress(RNGA01Card);
            GameObjectActivated waitInfo = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/**/btnInfo");
            GameObjectActivated waitUpgrade = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/**/btnUpgrade");
            yield return waitInfo.Timeout(5) | waitUpgrade.Timeout(5);
            if (waitInfo.CanProceed())
            {
                InfoButton = waitInfo.GameObject.GetComponent<Button>();
            }
            else
            {
                UpgradeButton = waitUpgrade.GameObject.GetComponent<Button>();
            }
        }
    }

    /// <summary>
    /// Same press-and-pick flow as the MELA08 step, for RNGA02; the pressed card's Button is kept
    /// in RNGA02Card.
    /// </summary>
    public class RNGA02IsDisplayedAndTappableInDeckGroupView
    {
        public Button RNGA02Card;
        public Button InfoButton;
        public Button UpgradeButton;

        public RNGA02IsDisplayedAndTappableInDeckGroupView()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA02IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA02");
            yield return RNGA02IsDisplayed.Timeout(5);
            RNGA02Card = RNGA02IsDisplayed.GameObject.GetComponent<Button>();
            Interaction.FakePress(RNGA02Card);
            GameObjectActivated waitInfo = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/**/btnInfo");
            GameObjectActivated waitUpgrade = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/**/btnUpgrade");
            yield return waitInfo.Timeout(5) | waitUpgrade.Timeout(5);
            if (waitInfo.CanProceed())
            {
                InfoButton = waitInfo.GameObject.GetComponent<Button>();
            }
            else
            {
                UpgradeButton = waitUpgrade.GameObject.GetComponent<Button>();
            }
        }
    }

    /// <summary>
    /// Same flow as the MELA06 step, waiting for RNGA03 in the to-be-discovered card group.
    /// </summary>
    public class RNGA03InToBeDiscoveredGroupSubTest
    {
        public RNGA03InToBeDiscoveredGroupSubTest()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA03IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03");
            yield return RNGA03IsDisplayed.Timeout(5);
        }
    }

    /// <summary>
    /// Same press-and-pick flow as the MELA08 step, for RNGA04 in the deck grid.
    /// </summary>
    public class RNGA04IsDisplayedAndTappableInDeckGroupView
    {
        public Button RNGA04Card;
        public Button InfoButton;
        public Button UpgradeButton;

        public RNGA04IsDisplayedAndTappableInDeckGroupView()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA04IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA04");
            yield return RNGA04IsDisplayed.Timeout(5);
            RNGA04Card = RNGA04IsDisplayed.GameObject.GetComponent<Button>();
            Interaction.FakePress(RNGA04Card);
            GameObjectActivated waitInfo = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/**/btnInfo");
            GameObjectActivated waitUpgrade = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/**/btnUpgrade");
            yield return waitInfo.Timeout(5) | waitUpgrade.Timeout(5);
            if (waitInfo.CanProceed())
            {
                InfoButton = waitInfo.GameObject.GetComponent<Button>();
            }
            else
            {
                UpgradeButton = waitUpgrade.GameObject.GetComponent<Button>();
            }
        }
    }

    /// <summary>
    /// Waits for RNGA05 under LockedCardGroupView(Clone)/CardGroup; unlike the to-be-discovered
    /// group path, this group name carries the (Clone) suffix Unity gives to instantiated objects.
    /// </summary>
    public class RNGA05InLockedCardsGroupSubTest
    {
        public RNGA05InLockedCardsGroupSubTest()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA05IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05");
            yield return RNGA05IsDisplayed.Timeout(5);
        }
    }

    /// <summary>
    /// Same flow as the RNGA05 step, waiting for RNGA06 in the locked card group.
    /// </summary>
    public class RNGA06InLockedCardsGroupSubTest
    {
        public RNGA06InLockedCardsGroupSubTest()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated RNGA06IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06");
            yield return RNGA06IsDisplayed.Timeout(5);
        }
    }

    /// <summary>
    /// Reads the label under the chest holder's progress bar; Run does not pass through the splash
    /// or dock steps, so it only looks for BarText in whatever is already loaded.
    /// </summary>
    public class OpenCountTextAppeared
    {
        public string Text;
        public GameObjectActivated ChestHolderProgressBarTextCount;

        public OpenCountTextAppeared()
        {
        }
        public System.Collections.IEnumerable Run()
        {
            ChestHolderProgressBarTextCount = WaitFor.GameObjectActivated("**/LoadingChestHolder/**/BarText");
            yield return ChestHolderProgressBarTextCount.Timeout(10);
            // Text stays null until enumeration passes the wait above, so a caller should read it
            // only after Run has been fully enumerated.
            Text = ChestHolderProgressBarTextCount.GameObject.GetComponent<Text>().text;
        }
    }

    /// <summary>
    /// Reaches the deck screen the same way as the card steps and waits for its GridDeck object
    /// with Timeout(5).
    /// </summary>
    public class DeckGroupViewDisplaysCorrectly
    {
        public DeckGroupViewDisplaysCorrectly()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated gridDeckAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/GridDeck");
            yield return gridDeckAppeared.Timeout(5);
            GridLayoutGroup cardScrollController = gridDeckAppeared.GameObject.GetComponent<GridLayoutGroup>();
        }
    }

    /// <summary>
    /// Waits for the dock screen after the splash and main screens, then records three of its
    /// buttons for later steps such as OpenDeckScreen and OpenShopScreen.
    /// </summary>
    public class DockScreenIsDisplayed
    {
        public Button DeckButton;
        public Button MainButton;
        public Button ShopButton;

        public System.Collections.IEnumerable Run()
        {
            foreach (var test in SplashAndMainAppeared.Run())
            {
                yield return test;
            }

            GameObjectActivated dockScreenAppeared = WaitFor.GameObjectActivated("**/DockScreen(Clone)");
            // The wait must complete before its GameObject is used on the next line to fetch the
            // DockScreen component.
            yield return dockScreenAppeared.Timeout(10);
            Assets.Scripts.Ui.Screens.Main.DockScreen dockScreen = dockScreenAppeared.GameObject.GetComponent<Assets.Scripts.Ui.Screens.Main.DockScreen>();
            // Buttons are taken by position from GetComponentsInChildren, which by default skips
            // inactive children and follows hierarchy order; reordering or hiding buttons under
            // the dock changes which field gets which button, and fewer than three active buttons
            // makes the indexing throw IndexOutOfRangeException.
            Button[] buttons = dockScreen.gameObject.GetComponentsInChildren<Button>();
            DeckButton = buttons[0];
            MainButton = buttons[1];
            ShopButton = buttons[2];
        }
    }

    public class OpenDeckScreen
    {
        public OpenDeckScreen()
        {
        }

        /// <summary>
        /// Presses DeckButton at call time, before any waiting, and returns a condition the caller
        /// must yield: the deck screen activation with Timeout(10) joined by &amp; to a 0.5 second
        /// wait. The given subtest must already be fully enumerated, or DeckButton is still null
        /// when pressed.
        /// </summary>
        public static Condition Run(DockScreenIsDisplayed subtest)
        {
            Interaction.FakePress(subtest.DeckButton);
            Seconds waitOneSec = WaitFor.Seconds(0.5f);
            return WaitFor.GameObjectActivated("**/DeckScreen(Clone)").Timeout(10)
                    & waitOneSec;
        }
    }

    public class OpenShopScreen
    {
        public OpenShopScreen()
        {
        }

        /// <summary>
        /// Presses ShopButton, which the given subtest must already have set, and returns the shop
        /// screen wait with no Timeout attached, unlike OpenDeckScreen.
        /// </summary>
        public static Condition Run(DockScreenIsDisplayed subtest)
        {
            Interaction.FakePress(subtest.ShopButton);
            return WaitFor.GameObjectActivated("**/ShopScreen(Clone)");
        }
    }

    public class GameplayScreenAppeared
    {
        public GameplayScreenAppeared()
        {
        }

        /// <summary>
        /// Waits for the opponent search screen to appear, then for that same object to disappear
        /// with Timeout(20), then for GameplayScreen under UICanvas to be active.
        /// </summary>
        public static System.Collections.IEnumerable Run()
        {
            GameObjectAppeared searchingOpponentAppeared = WaitFor.GameObjectAppeared("**/SearchingOpponentScreen(Clone)");
            yield return searchingOpponentAppeared.Timeout(10);
            // The disappear wait is given the object found by the previous wait, so that wait has
            // to finish first; the search screen is matched with GameObjectAppeared rather than
            // GameObjectActivated.
            yield return WaitFor.GameObjectDissapeared(searchingOpponentAppeared.GameObject).Timeout(20);
            GameObjectActivated gameplayScreenAppeared = WaitFor.GameObjectActivated("**/UICanvas/GameplayScreen(Clone)");
            yield return gameplayScreenAppeared.Timeout(10);
        }
    }

    public class CancelButtonTest
    {
        public CancelButtonTest()
        {
        }

        /// <summary>
        /// Waits for the opponent search screen, presses its BattleCancelButton, and expects the
        /// search screen to go away and the main screen to be active again.
        /// </summary>
        public static System.Collections.IEnumerable Run()
        {
            GameObjectAppeared searchingOpponentAppeared = WaitFor.GameObjectAppeared("**/SearchingOpponentScreen(Clone)");
            yield return searchingOpponentAppeared.Timeout(10);

            GameObjectActivated cancelButtonAppeared = WaitFor.GameObjectActivated("**/BattleCancelButton");
            yield return cancelButtonAppeared.Timeout(10);
            Button cancelBattleButton = cancelButtonAppeared.GameObject.GetComponent<Button>();
            // The press happens right after the button wait; the search screen object captured at
            // the start is the one then watched until it disappears.
            Interaction.FakePress(cancelBattleButton);

            yield return WaitFor.GameObjectDissapeared(searchingOpponentAppeared.GameObject).Timeout(20);

            GameObjectActivated mainScreenAppeared = WaitFor.GameObjectActivated("**/MainScreen(Clone)");
            yield return mainScreenAppeared.Timeout(10);
        }
    }

    public class SplashAndMainAppeared
    {
        public SplashAndMainAppeared()
        {
        }

        /// <summary>
        /// Starting step for DockScreenIsDisplayed, OpenSettingsMenu and ExpBarInHeaderIsDisplayed:
        /// waits for the splash object, then for that same object to disappear, then for the main
        /// screen, each with Timeout(10).
        /// </summary>
        public static System.Collections.IEnumerable Run()
        {
            GameObjectActivated splashAppeared = WaitFor.GameObjectActivated("**/SplashScreen(Clone)");
            yield return splashAppeared.Timeout(10);
            // Passing splashAppeared.GameObject ties the disappear wait to the splash instance
            // found above rather than to the path pattern.
            yield return WaitFor.GameObjectDissapeared(splashAppeared.GameObject).Timeout(10);

            GameObjectActivated mainScreenAppeared = WaitFor.GameObjectActivated("**/MainScreen(Clone)");
            yield return mainScreenAppeared.Timeout(10);
        }
    }

    public class OpenSettingsMenu
    {
        /// <summary>
        /// Assigned during Run to the popup wait, so a caller can reach the popup's GameObject once
        /// enumeration is done.
        /// </summary>
        public GameObjectActivated SettingsMenuAppeared;

        public OpenSettingsMenu()
        {
        }

        /// <summary>
        /// Runs from the splash screen onward, presses the ConfigurationButton under TopBar(Clone),
        /// and waits up to Timeout(10) for UserPreferencesPopup(Clone).
        /// </summary>
        public System.Collections.IEnumerable Run()
        {
            foreach (var test in SplashAndMainAppeared.Run())
            {
                yield return test;
            }

            GameObjectActivated settingsButtonAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/ConfigurationButton");
            yield return settingsButtonAppeared.Timeout(10);
            Button settingsButton = settingsButtonAppeared.GameObject.GetComponent<Button>();
            Interaction.FakePress(settingsButton);
            SettingsMenuAppeared = WaitFor.GameObjectActivated("**/UserPreferencesPopup(Clone)");
            yield return SettingsMenuAppeared.Timeout(10);
        }
    }

    /// <summary>
    /// Checks in sequence that the top bar's UserLevel object and its ExpNumber and ExpBar children
    /// become active; each wait is kept in a public field so a caller can inspect the objects
    /// found.
    /// </summary>
    public class ExpBarInHeaderIsDisplayed
    {
        public GameObjectActivated UserLevelAppears;
        public GameObjectActivated ExpNumberAppeared;
        public GameObjectActivated ExpBarAppeared;

        public ExpBarInHeaderIsDisplayed()
        {
        }

        public System.Collections.IEnumerable Run()
        {
            foreach (var test in SplashAndMainAppeared.Run())
            {
                yield return test;
            }
            UserLevelAppears = WaitFor.GameObjectActivated("**/TopBar(Clone)/UserLevel");
            yield return UserLevelAppears.Timeout(10);
            ExpNumberAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/UserLevel/ExpNumber");
            yield return ExpNumberAppeared.Timeout(10);
            ExpBarAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/UserLevel/ExpBar");
            yield return ExpBarAppeared.Timeout(10);
        }
    }

}
