/*
 * Runs the dock-screen check, opens the deck screen through it, then waits with a timeout of 5 for
 * an FLYA01 object under LockedCardGroupView(Clone)/CardGroup to become active.
 */
using System.Collections;
using Garvotor.UITester;

namespace Garvotor.Ui_Test.SubTests
{
    public class FLYA01InLockedCardsGroupSubTest
    {
        public IEnumerable Run()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
            foreach (var p in dockScreenIsDisplayedTest.Run()) yield return p;
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
            var FLYA01IsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01");
            yield return FLYA01IsDisplayed.Timeout(5);
        }
    }
}
