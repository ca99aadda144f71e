/*
 * Checks that the reserve group on the deck screen is shown with its background, icon layers,
 * title and card count. The test first runs DockScreenIsDisplayed, yielding each of its results,
 * then hands that same instance to OpenDeckScreen so the deck screen opens from the dock state it
 * set up. Each element is then awaited in turn with a timeout of 5, and the title and count texts
 * are read and handed to shared helpers for their checks.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using System.Collections;
using UnityEngine.UI;

namespace Garvotor.Ui_Test
{
    public class ReserveGroupIsCorrectlyDisplayed
    {
        [UITest]
        public IEnumerable ReserveGroupDisplaysCorrectly()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
            foreach (var result in dockScreenIsDisplayedTest.Run())
                yield return result;
            
            // Yielded once as a whole rather than iterated, and given the dock test so it can act
            // on the screen that test reached.
            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

            var reserveGroupIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView");
            yield return reserveGroupIsDisplayed.Timeout(5);

            // The ** lets the background and icon parts sit at any depth under ReserveGroupView,
            // while the icon layers must be direct children of Icon.
            var reserveGroupBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/CollectionBack");
            yield return reserveGroupBackgroundIsDisplayed.Timeout(5);

            var reserveGroupIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon");
            yield return reserveGroupIconIsDisplayed.Timeout(5);

            var reserveGroupIconBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/IconBack");
            yield return reserveGroupIconBackgroundIsDisplayed.Timeout(5);

            var reserveGroupCollectionIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/CollectionIcon");
            yield return reserveGroupCollectionIconIsDisplayed.Timeout(5);

            var reserveGroupShadowIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/Icon/ShadowIcon");
            yield return reserveGroupShadowIconIsDisplayed.Timeout(5);

            var reserveGroupTitleInHeaderIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/GroupText");
            yield return reserveGroupTitleInHeaderIsDisplayed.Timeout(5);

            // Read after its wait has been yielded; the header object must carry a Text component.
            string reserveGroupTitleInHeader = reserveGroupTitleInHeaderIsDisplayed.GameObject.GetComponent<Text>().text;

            // The title text itself is checked by the shared dock screen helper.
            DockScreenTest.TextIsDisplayed(reserveGroupTitleInHeader);

            var reserveGroupCardCountIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ReserveGroupView/**/CardsCount");
            yield return reserveGroupCardCountIsDisplayed.Timeout(5);

            // The count text must satisfy the same format check used for header values.
            string reserveGroupCardCount = reserveGroupCardCountIsDisplayed.GameObject.GetComponent<Text>().text;
            HeaderDisplaysCorrectly.AssertHasXpFormat(reserveGroupCardCount);
        }
    }
}
