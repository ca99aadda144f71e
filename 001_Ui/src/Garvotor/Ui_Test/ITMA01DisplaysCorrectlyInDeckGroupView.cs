/*
 * Checks the ITMA01 card in the deck group view of the deck screen. Each test starts by forwarding
 * the steps of the sub-test that shows the card and lets it be tapped. The first test then waits,
 * with a timeout of 5 each, for eight parts of the card in turn, and asserts that its gem cost
 * text reads 3. The second test relies only on the sub-test. The third presses the info or upgrade
 * button the sub-test found and waits for the card's unit stats screen.
 */
using System.Collections;
using DG.Tweening;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assert = Garvotor.UITester.Assert;

namespace Garvotor.Ui_Test
{
    public class ITMA01DisplaysCorrectlyInDeckGroupView
    {
        [UITest]
        public IEnumerable ITMA01DisplaysCorrectly()
        {
            ITMA01IsDisplayedAndTappableInDeckGroupView ITMA01SubTest = new ITMA01IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA01SubTest.Run())
            {
                yield return result;
            }
            
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5f);
        
            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5f);        
        
            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5f);
        
            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5f);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5f);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5f);

            // The text is read only after GemCost has been awaited. The comparison is an exact
            // string match, so "3 " or "03" would fail.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;
            var expected = "3";
            Assert.AreEqual(actual,expected);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5f);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/ITMA01/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5f);
        }
        [UITest]
        public IEnumerable ITMA01InfoOrUpgradeButtonIsDisplayedWhenTapped()
        {
            ITMA01IsDisplayedAndTappableInDeckGroupView ITMA01SubTest = new ITMA01IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA01SubTest.Run())
            {
                // Nothing follows the loop, so this test passes or fails entirely on the
                // sub-test's own waits and checks.
                yield return result;
            }
        }

        [UITest]
        public IEnumerable InfOrUpgradeButtonOpensUniDetailScreen()
        {
            ITMA01IsDisplayedAndTappableInDeckGroupView ITMA01SubTest = new ITMA01IsDisplayedAndTappableInDeckGroupView();
            foreach(var result in ITMA01SubTest.Run())
            {
                yield return result;
            }
            
            // Uses InfoButton unless it is a null reference, and otherwise UpgradeButton. The ??
            // operator tests plain C# null and ignores Unity's destroyed-object equality.
            var actionButton = ITMA01SubTest.InfoButton ?? ITMA01SubTest.UpgradeButton;
            Interaction.FakePress(actionButton);

            // The stats screen's object name ends with the card id, so this wait ties the press to
            // ITMA01's screen.
            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_ITMA01");
            yield return unitDetailScreenIsDisplayed.Timeout(5f);
        }
    }
}
