/*
 * Opens the deck screen after the dock-screen check, waits for MELA02 in the deck grid, presses
 * it, and keeps whichever of its info or upgrade buttons becomes active. Callers read the public
 * Button fields after enumerating Run to the end. Each run assigns only one of InfoButton and
 * UpgradeButton.
 */
using System.Collections;
using Garvotor.UITester;
using UnityEngine.UI;

namespace Garvotor.Ui_Test.SubTests
{
    public class MELA02IsDisplayedAndTappableInDeckGroupView
    {
        public Button MELA02Card;
        public Button InfoButton;
        public Button UpgradeButton;
        
        public IEnumerable Run()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
            foreach (var p in dockScreenIsDisplayedTest.Run()) yield return p;
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            var MELA02IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA02");
            yield return MELA02IsDisplayed.Timeout(5);
            MELA02Card = MELA02IsDisplayed.GameObject.GetComponent<Button>();
            Interaction.FakePress(MELA02Card);

            var waitInfo = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/**/btnInfo");
            var waitUpgrade = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/**/btnUpgrade");
            // Yields both waits together. The check below prefers the info button and falls back
            // to the upgrade button.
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
}
