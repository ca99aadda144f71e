/*
 * UI test for the RNGA06 card in the deck screen's LockedCardGroupView(Clone). It first passes on
 * every step of an RNGA06InLockedCardsGroupSubTest, then waits one by one for the card's body,
 * avatar image, rarity indicator, frame, AlphaToken, lock icon and locked text to become active,
 * with no text values read.
 */
namespace Garvotor.Ui_Test
{
    using SubTests;
    using System.Collections;
    using UITester;
    using UnityEngine.UI;

    public class RNGA06DisplaysCorrectlyInLockedCardsGroup
    {
        [UITest]
        public IEnumerable RNGA06DisplaysCorrectly()
        {
            var RNGA06Subtest = new RNGA06InLockedCardsGroupSubTest();
            // Relaying these steps before any wait ensures the sub-test has finished. The waits
            // below look under DeckScreen(Clone) and depend on the state it produces.
            foreach (var step in RNGA06Subtest.Run())
                yield return step;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var frameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/FrameCard");
            yield return frameIsDisplayed.Timeout(5);

            var lockedCardIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/AlphaToken");
            yield return lockedCardIndicatorIsDisplayed.Timeout(5);

            // The lock icon and its text are the checks that set the locked group apart from the
            // DeckGroupView tests.
            var lockedIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/Locked");
            yield return lockedIconIsDisplayed.Timeout(5);

            var lockedTextIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA06/LockedText");
            yield return lockedTextIsDisplayed.Timeout(5);

        }
    }
}
