/*
 * Checks the ITMA02 card in the to-be-discovered group view of the deck screen. After the
 * sub-test's steps are forwarded, six child objects of the card are awaited in turn, each with a
 * timeout of 5, ending with the background of its experience bar.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test
{
    public class ITMA02DisplaysCorrectlyInToBeDiscoveredGroup
    {
        [UITest]
        public IEnumerable MELA09DisplaysCorrectly()
        {
            ITMA02InToBeDiscoveredGroupSubTest ITMA02Subtest = new ITMA02InToBeDiscoveredGroupSubTest();
            foreach(var result in ITMA02Subtest.Run())
            {
                // Forwarding each step is what makes the sub-test run at all, since its iterator
                // executes only as it is enumerated. It finishes before the first lookup below.
                yield return result;
            }     
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/BodyTopCard");
            yield return rarityTopColorAppears.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/AlphaToken");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var rarityIndicatorFrameIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/RarityIndicator");
            yield return rarityIndicatorFrameIsDisplayed.Timeout(5f);

            // Only the bar's Background child is checked here, not the ExpBar object itself.
            var expBarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup/ITMA02/ExpBar/Background");
            yield return expBarIsDisplayed.Timeout(5f);
        }  
        
    }
}
