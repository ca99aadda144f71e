/*
 * Checks that the deck screen shows the group of locked cards and that four named cards sit inside
 * it. Both tests share one setup: they yield every step of a DockScreenIsDisplayed sub-test, hand
 * that finished sub-test to OpenDeckScreen.Run, and then wait for objects found by path pattern,
 * each with a 5f timeout.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using Garvotor.Ui_Test;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Garvotor.Framework.UI;

namespace Garvotor.Ui_Test
{
    public class LockedCardsGroupDisplaysCorrectlyWheUserCompletesTutorial
    {
        [UITest]
        public IEnumerable LockedCardsGroupIsDisplayedInDeckScreen()
        {
            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var step in dockScreenIsDisplayedTest.Run())
                yield return step;

            // OpenDeckScreen.Run gets the sub-test instance only after all of its steps have been
            // yielded, so the dock screen is already up when the deck screen is opened.
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

            var lockedCardsAreDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)");

            yield return lockedCardsAreDisplayed.Timeout(5f);

        }

        [UITest]
        public IEnumerable CardsInLockedCardsGroupAreDisplayed()
        {

            DockScreenIsDisplayed dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (var step in dockScreenIsDisplayedTest.Run())
                yield return step;

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

            var LockedTropas = new string[]{ "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/ITMA03",
                                            "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05",
                                            "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/FLYA01",
                                            "**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06" };

            // Cards are waited for one at a time in array order, and each one gets its own 5f
            // timeout instead of sharing one limit.
            foreach (var tropa in LockedTropas)
            {

                var cardIsDisplayed = WaitFor.GameObjectActivated(tropa);

                yield return cardIsDisplayed.Timeout(5f);

            }
           
        }

    }
}
