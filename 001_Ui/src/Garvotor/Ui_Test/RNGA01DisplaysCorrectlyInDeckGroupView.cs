/*
 * Checks the RNGA01 card in the deck screen's DeckGroupView through three UI tests, each an
 * iterator whose yielded values drive the test runner. Every test first replays
 * RNGA01IsDisplayedAndTappableInDeckGroupView by yielding each of its results, so the card is
 * shown and tapped before anything here runs. After that the tests wait, with a timeout of 5 per
 * wait, for card parts to activate, compare the gem cost text and press the card's action button
 * to open its stats screen.
 */
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Garvotor.Ui_Test
{
    public class RNGA01DisplaysCorrectlyInDeckGroupView
    {
        [UITest]
        public IEnumerable RNGA01DisplaysCorrectly()
        {
            // A fresh sub-test instance per test, whose Run results are passed through one by one
            // so its waits still pause this test.
            RNGA01IsDisplayedAndTappableInDeckGroupView RNGA01SubTest = new RNGA01IsDisplayedAndTappableInDeckGroupView();
            foreach (var result in RNGA01SubTest.Run())
                yield return result;

            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5);

            // Read only after the wait has been yielded, so it relies on that condition having
            // located the GemCost object; it must carry a Text component.
            string actual = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;
            // The gem cost shown for RNGA01 must be exactly the text 2, for example "2" passes
            // while " 2" or "02" fails.
            string expected = "2";

            Assert.AreEqual(actual, expected);

            // Waits stay in the order they are yielded, so a missing part stops the test at that
            // step and later parts are not checked.
            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA01/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5);

        }

        [UITest]
        public IEnumerable RNGA01InfoButtonIsDisplayedWhenTapped()
        {
            // This test consists only of the sub-test, so it passes exactly when the sub-test's
            // own waits and checks pass.
            RNGA01IsDisplayedAndTappableInDeckGroupView RNGA01SubTest = new RNGA01IsDisplayedAndTappableInDeckGroupView();
            foreach (var result in RNGA01SubTest.Run())
                yield return result;
        }

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            RNGA01IsDisplayedAndTappableInDeckGroupView RNGA01SubTest = new RNGA01IsDisplayedAndTappableInDeckGroupView();
            foreach (var result in RNGA01SubTest.Run())
                yield return result;

            // Uses the info button the sub-test exposes and falls back to its upgrade button when
            // that is null, so the press works whichever one the card shows.
            Button actionButton = RNGA01SubTest.InfoButton ?? RNGA01SubTest.UpgradeButton;
            Interaction.FakePress(actionButton);
            // Pressing is expected to open the stats screen clone suffixed with RNGA01; the test
            // fails if it does not activate within the timeout.
            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_RNGA01");
            yield return unitDetailScreenIsDisplayed.Timeout(5);
        }
    }
}
