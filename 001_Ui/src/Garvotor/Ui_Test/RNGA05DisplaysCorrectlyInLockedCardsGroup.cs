/*
 * UI test for the RNGA05 card in the deck screen's LockedCardGroupView(Clone). After relaying
 * every step of an RNGA05InLockedCardsGroupSubTest, it waits in turn for the card's body, avatar
 * image, rarity indicator, frame, AlphaToken, lock icon and locked text to become active. Unlike
 * the DeckGroupView tests, it reads no gem cost.
 */
namespace Garvotor.Ui_Test
{
    using SubTests;
    using System.Collections;
    using UITester;
    using UnityEngine.UI;

    public class RNGA05DisplaysCorrectlyInLockedCardsGroup
    {
        [UITest]
        public IEnumerable RNGA05DisplaysCorrectly()
        {
            var RNGA05Subtest = new RNGA05InLockedCardsGroupSubTest();
            // The sub-test's steps are yielded first, so the deck screen state they produce exists
            // before the waits below search under DeckScreen(Clone).
            foreach (var step in RNGA05Subtest.Run())
                yield return step;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var frameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/FrameCard");
            yield return frameIsDisplayed.Timeout(5);

            var lockedCardIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/AlphaToken");
            yield return lockedCardIndicatorIsDisplayed.Timeout(5);

            // The Locked and LockedText children are awaited only in the locked group tests among
            // these files.
            var lockedIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/Locked");
            yield return lockedIconIsDisplayed.Timeout(5);

            var lockedTextIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup/RNGA05/LockedText");
            yield return lockedTextIsDisplayed.Timeout(5);

        }
    }
}
