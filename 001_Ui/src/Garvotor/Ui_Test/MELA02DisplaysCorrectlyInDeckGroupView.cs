/*
 * Runs UI tests for card MELA02 in the deck group view. Each test makes its own
 * MELA02IsDisplayedAndTappableInDeckGroupView subtest and passes on everything its Run yields, so
 * the subtest's steps finish before the test's own steps begin. The display test then yields a
 * WaitFor.GameObjectActivated wait, each with Timeout(5f), for each card part in turn, and it
 * compares the gem cost text. The last test presses a card button and waits for MELA02's unit
 * detail screen.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using Garvotor.Logger;

namespace Garvotor.Ui_Test {
	public class MELA02DisplaysCorrectlyInDeckGroupView {
        [UITest]
        public IEnumerable MELA02DisplaysCorrectly()
        {
            var MELA02Subtest = new MELA02IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA02Subtest.Run())
                yield return result;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5f);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5f);
            // Reads the Text component on the GemCost object that the wait resolved, so that
            // object must carry a UnityEngine.UI.Text. The comparison is against the exact string
            // "2", so " 2" or "02" would not match.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<UnityEngine.UI.Text>().text;
            var expected = "2";
            Assert.AreEqual(actual, expected);
            DLog.Info("El GemCost de MELA02 es: " + actual);


            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5f);
            
            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA02/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5f);

        }

        /// <summary>
        /// This test's steps are exactly the subtest's steps; nothing is checked after Run
        /// completes.
        /// </summary>
        [UITest]
        public IEnumerable MELA02InfoButtonIsDisplayedWhenTapped()
        {
            var MELA02Subtest = new MELA02IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA02Subtest.Run())
                yield return result;
        }
        

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            var MELA02Subtest = new MELA02IsDisplayedAndTappableInDeckGroupView();

            foreach (var result in MELA02Subtest.Run())
                yield return result;
            
            // The subtest's buttons are read only after Run has been fully enumerated. InfoButton
            // is pressed when it is not null; otherwise UpgradeButton is pressed.
            var actionButton = MELA02Subtest.InfoButton ?? MELA02Subtest.UpgradeButton;
            Interaction.FakePress(actionButton);


            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_MELA02");
            yield return unitDetailScreenIsDisplayed.Timeout(5f);

        }
        
	}
}
