/*
 * Runs the dock-screen check, opens the deck screen through it, then waits with a timeout of 5 for
 * ITMA02 to become active under ToBeDiscoveredGroupView/CardGroup.
 */
using System.Collections;
using Garvotor.UITester;

namespace Garvotor.Ui_Test.SubTests
{
    public class ITMA02InToBeDiscoveredGroupSubTest
    {
        public IEnumerable Run()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
            foreach (var p in dockScreenIsDisplayedTest.Run()) yield return p;
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            var ITMA02IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02");
            yield return ITMA02IsDisplayed.Timeout(5);
        }
    }
}
