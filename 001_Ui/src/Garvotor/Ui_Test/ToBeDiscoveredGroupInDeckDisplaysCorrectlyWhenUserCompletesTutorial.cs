/*
 * Defines two UI tests marked with UITestAttribute, each an iterator that reaches the deck screen
 * through the shared DockScreenIsDisplayed and OpenDeckScreen steps before waiting on objects in
 * the to-be-discovered group.
 */
using Garvotor.Ui_Test.SubTests;
using UnityEngine.UI;
using Garvotor.UITester;

namespace Garvotor.Ui_Test
{
    public class ToBeDiscoveredGroupInDeckDisplaysCorrectlyWhenUserCompletesTutorial
    {

        public ToBeDiscoveredGroupInDeckDisplaysCorrectlyWhenUserCompletesTutorial()
        {
        }

        [UITestAttribute]
        public System.Collections.IEnumerable ToBeDiscoveredGroupIsDisplayedInDeckScreen()
        {
            // DockScreenIsDisplayed must be fully enumerated before OpenDeckScreen.Run, which
            // reads its DeckButton.
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            GameObjectActivated toBeDiscoveredGroupIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView");
            yield return toBeDiscoveredGroupIsDisplayed.Timeout(5);
        }

        [UITestAttribute]
        public System.Collections.IEnumerable CardsInReserveGroupAreDisplayed()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var test in dockScreenIsDisplayedTest.Run())
            {
                yield return test;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            string[] tropas = new string[] {
                "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA09",
                "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02",
                "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03",
                "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA05",
                "**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA06"
            };

            // Each path gets its own wait, yielded in turn, so the cards are checked one by one in
            // array order, each with Timeout(5).
            foreach (string tropa in tropas)
            {
                yield return WaitFor.GameObjectActivated(tropa).Timeout(5);
            }
        }


    }
}
