/*
 * Tests the MELA01 card in the deck group view. Each test first yields every step of a
 * MELA01IsDisplayedAndTappableInDeckGroupView sub-test and then works from there. One test waits
 * for each visible part of the card and checks its gem cost text, one only runs the sub-test, and
 * one presses the card's info or upgrade button and waits for the unit stats screen.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.UI;

namespace Garvotor.Ui_Test
{
    public class MELA01DisplaysCorrectlyInDeckGroupView
    {

        [UITest]
        public IEnumerable MELA01DisplaysCorrectly()
        {

            MELA01IsDisplayedAndTappableInDeckGroupView MELA01Subtest = new MELA01IsDisplayedAndTappableInDeckGroupView();

            foreach (var step in MELA01Subtest.Run())
                yield return step;

            // Every card part pattern shares the prefix up to MELA01, so each later wait looks
            // inside that same card.
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/BodyCard");

            yield return cardBodyIsDisplayed.Timeout(5f);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/CardTopRarityIndicator");

            yield return rarityTopColorAppears.Timeout(5f);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/RarityIndicator");

            yield return rarityIndicatorIsDisplayed.Timeout(5f);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/TokenHolder/HolderImage");

            yield return cardAvatarIsDisplayed.Timeout(5f);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/CardGem");

            yield return gemInCardIsDisplayed.Timeout(5f);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/GemCost");

            yield return gemCostInCardIsDisplayed.Timeout(5f);

            // The text is read from the object the GemCost wait found, after that wait has
            // finished. It is compared as a string, so a value such as "01" would not equal "1".
            var currentGemCost = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;

            var expectedGemOst = "1";

            Logger.DLog.Info("El GemCost de MELA01 es: " + currentGemCost);

            Assert.AreEqual(currentGemCost, expectedGemOst);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/ExpBar");

            yield return expBarInCardIsDisplayed.Timeout(5f);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/MELA01/LvlCard");

            yield return cardLevelIsDisplayed.Timeout(5f);

        }

        [UITest]
        public IEnumerable MELA01InfoButtonIsDisplayedWhenTapped()
        {

            MELA01IsDisplayedAndTappableInDeckGroupView MELA01Subtest = new MELA01IsDisplayedAndTappableInDeckGroupView();

            // Nothing follows the sub-test, so this test passes or fails on the sub-test alone.
            foreach (var step in MELA01Subtest.Run())
                yield return step;

        }

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {

            MELA01IsDisplayedAndTappableInDeckGroupView MELA01Subtest = new MELA01IsDisplayedAndTappableInDeckGroupView();

            foreach (var step in MELA01Subtest.Run())
                yield return step;

            // InfoButton is used when it is not null and UpgradeButton otherwise, so the press
            // goes to whichever of the two the sub-test left set.
            var actionButton = MELA01Subtest.InfoButton ?? MELA01Subtest.UpgradeButton;

            Interaction.FakePress(actionButton);

            // The screen name ends in _MELA01, so only the stats screen opened for this card
            // satisfies the wait.
            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_MELA01");

            yield return unitDetailScreenIsDisplayed.Timeout(5f);
        }

    }
}
