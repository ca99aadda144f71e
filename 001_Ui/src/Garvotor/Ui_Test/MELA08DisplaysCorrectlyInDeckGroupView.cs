/*
 * Runs UI tests for card MELA08 in the deck group view. Every test builds a new
 * MELA08IsDisplayedAndTappableInDeckGroupView and passes on all of its Run results first, so the
 * subtest's steps finish before anything after them runs. The display test then waits on each card
 * part with WaitFor.GameObjectActivated and Timeout(5f), and it compares the gem cost text. The
 * last test presses a card button and waits for MELA08's unit detail screen.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test {
	public class MELA08DisplaysCorrectlyInDeckGroupView {
        [UITest]
        public IEnumerable MELA08DisplaysCorrectly()
        {
            var MELA08Subtest = new MELA08IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA08Subtest.Run())
                yield return result;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5f);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5f);
            // Takes the text of the UnityEngine.UI.Text on the GemCost object the wait resolved.
            // It must equal the exact string "5", so any other formatting of that number fails the
            // comparison.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<UnityEngine.UI.Text>().text;
            var expected = "5";
            Assert.AreEqual(actual, expected);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5f);
            
            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA08/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5f);

        }

        /// <summary>
        /// All checks here come from the subtest; once Run has been enumerated, the test ends.
        /// </summary>
        [UITest]
        public IEnumerable MELA08InfoButtonIsDisplayedWhenTapped()
        {
            var MELA08Subtest = new MELA08IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA08Subtest.Run())
                yield return result;
        }
        

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            var MELA08Subtest = new MELA08IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA08Subtest.Run())
                yield return result;
            
            // The buttons are read from the subtest after its Run has finished. The
            // null-coalescing operator picks InfoButton and falls back to UpgradeButton only when
            // InfoButton is null.
            var actionButton = MELA08Subtest.InfoButton ?? MELA08Subtest.UpgradeButton;
            Interaction.FakePress(actionButton);


            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_MELA08");
            yield return unitDetailScreenIsDisplayed.Timeout(5f);

        }
        
	}
}
