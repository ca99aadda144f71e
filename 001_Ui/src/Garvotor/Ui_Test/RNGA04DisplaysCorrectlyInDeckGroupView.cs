/*
 * UI tests for how the RNGA04 card appears and behaves in the deck screen's DeckGroupView. Every
 * test starts by relaying all steps of a new RNGA04IsDisplayedAndTappableInDeckGroupView sub-test,
 * then waits for the card's child objects, checks the shown gem cost against "5", or presses a
 * button taken from the sub-test and waits for the RNGA04 unit stats screen.
 */
namespace Garvotor.Ui_Test
{
    using SubTests;
    using System.Collections;
    using UITester;
    using UnityEngine.UI;

    public class RNGA04DisplaysCorrectlyInDeckGroupView
    {
        [UITest]
        public IEnumerable RNGA04DisplaysCorrectly()
        {
            RNGA04IsDisplayedAndTappableInDeckGroupView RNGA04SubTest = new RNGA04IsDisplayedAndTappableInDeckGroupView();
            // The sub-test's steps pass through this iterator, so it completes before the waits
            // below. Those waits search under DeckScreen(Clone) and rely on the screen it leaves
            // open.
            foreach (var step in RNGA04SubTest.Run())
                yield return step;

            // Waiters are created and yielded one at a time, so the children are checked
            // sequentially in the listed order.
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5);

            // GetComponent yields null if the GemCost object carries no Text component, and
            // reading .text would then throw.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;
            var expected = "5";
            Assert.AreEqual(actual, expected);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA04/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5);
        }

        [UITest]
        public IEnumerable RNGA04InfoButtonIsDisplayedWhenTapped()
        {
            // Contributes no checks beyond those in the sub-test's own steps.
            RNGA04IsDisplayedAndTappableInDeckGroupView RNGA04SubTest = new RNGA04IsDisplayedAndTappableInDeckGroupView();
            foreach (var step in RNGA04SubTest.Run())
                yield return step;
        }

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            RNGA04IsDisplayedAndTappableInDeckGroupView RNGA04SubTest = new RNGA04IsDisplayedAndTappableInDeckGroupView();
            foreach (var step in RNGA04SubTest.Run())
                yield return step;

            // The ?? picks InfoButton unless it is null, in which case UpgradeButton is pressed.
            // Both come from the instance whose Run has just been drained.
            Button actionButton = RNGA04SubTest.InfoButton ?? RNGA04SubTest.UpgradeButton;
            Interaction.FakePress(actionButton);

            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_RNGA04");
            yield return unitDetailScreenIsDisplayed.Timeout(5);
        }

    }

}
