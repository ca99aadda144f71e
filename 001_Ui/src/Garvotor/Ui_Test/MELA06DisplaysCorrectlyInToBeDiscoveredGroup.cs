/*
 * Runs one UI test for card MELA06 in the to-be-discovered group. The whole
 * MELA06InToBeDiscoveredGroupSubTest.Run sequence is passed on first, and only then do six
 * WaitFor.GameObjectActivated waits follow in order, each limited by Timeout(5f). The part names
 * BodyTopCard, AlphaToken and ExpBar/Background belong to this group's card layout.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test {
	public class MELA06DisplaysCorrectlyInToBeDiscoveredGroup {
        [UITest]
        public IEnumerable MELA06DisplaysCorrectly()
        {
            var MELA06Subtest = new MELA06InToBeDiscoveredGroupSubTest();

            foreach (var result in MELA06Subtest.Run())
                yield return result;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var rarityTopColorAppears = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/BodyTopCard");
            yield return rarityTopColorAppears.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/AlphaToken");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var rarityIndicatorFrameIsDisplayed = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/RarityIndicator");
            yield return rarityIndicatorFrameIsDisplayed.Timeout(5f);

            var expBarIsDisplayed = WaitFor.GameObjectActivated(DeckScreenPatterns.ToBeDiscoveredCardGroup + "/MELA06/ExpBar/Background");
            yield return expBarIsDisplayed.Timeout(5f);
        }	
	}
}
