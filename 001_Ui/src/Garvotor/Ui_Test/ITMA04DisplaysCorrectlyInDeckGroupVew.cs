/*
 * Checks the ITMA04 card in the deck group view of the deck screen with the same three tests as
 * for ITMA01. The sub-test's steps run first in every test. The first test then waits, with a
 * timeout of 5 each, for eight parts of the card, asserts that the gem cost text is exactly 3 and
 * logs it. The second test relies only on the sub-test. The third presses the info or upgrade
 * button and waits for ITMA04's unit stats screen.
 */
using System.Collections;
using DG.Tweening;
using Garvotor.Logger;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assert = Garvotor.UITester.Assert;

namespace Garvotor.Ui_Test
{
    public class ITMA04DisplaysCorrectlyInDeckGroupVew
    {
        [UITest]
        public IEnumerable ITMA04DisplaysCorrectly()
        {
            ITMA04IsDisplayedAndTappableInDeckGroupView ITMA04SubTest = new ITMA04IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA04SubTest.Run())
            {
                yield return result;
            }
            
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);
        
            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5f);        
        
            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);
        
            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5f);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5f);

            // This is read after the GemCost wait, so the object has been found. The comparison is
            // an exact string match.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;
            var expected = "3";
            Assert.AreEqual(actual,expected);
            // This runs after the assertion, so it records the gem cost text that was just
            // compared.
            DLog.Info("El GemCost de ITMA04 es: " + actual);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5f);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA04/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5f);
        }
        [UITest]
        public IEnumerable ITMA04InfoButtonIsDisplayedWhenTapped()
        {
            ITMA04IsDisplayedAndTappableInDeckGroupView ITMA04SubTest = new ITMA04IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA04SubTest.Run())
            {
                // No checks follow, so this test's outcome rests on the sub-test alone.
                yield return result;
            }
        }

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            ITMA04IsDisplayedAndTappableInDeckGroupView ITMA04SubTest = new ITMA04IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA04SubTest.Run())
            {
                yield return result;
            }
            
            // Prefers InfoButton and falls back to UpgradeButton when it is a null reference. The
            // ?? operator does not consult Unity's overloaded null for destroyed objects.
            var actionButton = ITMA04SubTest.InfoButton ?? ITMA04SubTest.UpgradeButton;
        
            Interaction.FakePress(actionButton);

            // The object name carries the ITMA04 suffix, so a stats screen opened for another card
            // would not satisfy this wait.
            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_ITMA04");
            yield return unitDetailScreenIsDisplayed.Timeout(5f);
        }
    }
}
