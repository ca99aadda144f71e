/*
 * Runs the dock-screen check, opens the deck screen through it, then waits with a timeout of 5 for
 * MELA05 to become active under ToBeDiscoveredGroupView/CardGroup.
 */
using System.Collections;
using Garvotor.UITester;

namespace Garvotor.Ui_Test.SubTests
{
    public class MELA05InToBeDiscoveredGroupSubTest
    {
        public IEnumerable Run()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
            foreach (var p in dockScreenIsDisplayedTest.Run()) yield return p;
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            var MELA05IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/MELA05");
            yield return MELA05IsDisplayed.Timeout(5);
        }
    }
}
