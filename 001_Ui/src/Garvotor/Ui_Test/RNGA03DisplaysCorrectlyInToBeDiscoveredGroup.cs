/*
 * UI test for the RNGA03 card in the deck screen's ToBeDiscoveredGroupView. It relays every step
 * of an RNGA03InToBeDiscoveredGroupSubTest first, then waits in turn for the card's body, top
 * body, AlphaToken, avatar image, rarity indicator and the experience bar's background to become
 * active.
 */
namespace Garvotor.Ui_Test
{
    using SubTests;
    using System.Collections;
    using UITester;
    using UnityEngine.UI;

    public class RNGA03DisplaysCorrectlyInToBeDiscoveredGroup
    {
        [UITest]
        public IEnumerable RNGA03DisplaysCorrectly()
        {
            var RNGA03Subtest = new RNGA03InToBeDiscoveredGroupSubTest();
            // Draining the sub-test first matters because the waits below look under
            // DeckScreen(Clone) and rely on the state it leaves behind.
            foreach (var step in RNGA03Subtest.Run())
                yield return step;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/BodyTopCard");
            yield return rarityTopColorAppears.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/AlphaToken");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var rarityIndicatorFrameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/RarityIndicator");
            yield return rarityIndicatorFrameIsDisplayed.Timeout(5);

            // Only the ExpBar's Background child is awaited here, not the ExpBar object itself as
            // in the DeckGroupView tests.
            var expBarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/RNGA03/ExpBar/Background");
            yield return expBarIsDisplayed.Timeout(5);
        }
    }

}
