/*
 * UI tests for how the RNGA02 card appears and behaves in the deck screen's DeckGroupView. Each
 * test first relays every step of a fresh RNGA02IsDisplayedAndTappableInDeckGroupView sub-test,
 * then adds its own waits: for the card's child objects to become active, for the gem cost text,
 * or for the unit stats screen after pressing a button the sub-test exposes.
 */
namespace Garvotor.Ui_Test
{
    using SubTests;
    using System.Collections;
    using UITester;
    using UnityEngine.UI;

    public class RNGA02DisplaysCorrectlyInDeckGroupView
    {
        [UITest]
        public IEnumerable RNGA02DisplaysCorrectly()
        {
            // Yielding each sub-test step from this iterator makes the sub-test run as part of
            // this test and finish before the waits below. Those waits look under
            // DeckScreen(Clone), so they depend on the screen state the sub-test leaves behind.
            RNGA02IsDisplayedAndTappableInDeckGroupView RNGA02SubTest = new RNGA02IsDisplayedAndTappableInDeckGroupView();
            foreach (var step in RNGA02SubTest.Run())
                yield return step;

            // Each waiter is yielded before the next one is created, so the card's children are
            // checked one after another in this order.
            var cardBodyIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/BodyCard");
            yield return cardBodyIsDisplayed.Timeout(5);

            var rarityTopColorAppears = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/CardTopRarityIndicator");
            yield return rarityTopColorAppears.Timeout(5);

            var rarityIndicatorIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/RarityIndicator");
            yield return rarityIndicatorIsDisplayed.Timeout(5);

            var cardAvatarIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/TokenHolder/HolderImage");
            yield return cardAvatarIsDisplayed.Timeout(5);

            var gemInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/CardGem");
            yield return gemInCardIsDisplayed.Timeout(5);

            var gemCostInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/GemCost");
            yield return gemCostInCardIsDisplayed.Timeout(5);

            // The text is read only after the GemCost wait has been yielded. GetComponent returns
            // null when that object has no Text component, and reading .text would then throw.
            var actual = gemCostInCardIsDisplayed.GameObject.GetComponent<Text>().text;
            var expected = "3";
            Assert.AreEqual(actual, expected);

            var expBarInCardIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/ExpBar");
            yield return expBarInCardIsDisplayed.Timeout(5);

            var cardLevelIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/*/RNGA02/LvlCard");
            yield return cardLevelIsDisplayed.Timeout(5);
        }

        [UITest]
        public IEnumerable RNGA02InfoButtonIsDisplayedWhenTapped()
        {
            // Adds no checks of its own, so its outcome rests on the sub-test's steps alone.
            RNGA02IsDisplayedAndTappableInDeckGroupView RNGA02SubTest = new RNGA02IsDisplayedAndTappableInDeckGroupView();
            foreach (var step in RNGA02SubTest.Run())
                yield return step;
        }

        [UITest]
        public IEnumerable InfoButtonOpensUniDetailScreen()
        {
            RNGA02IsDisplayedAndTappableInDeckGroupView RNGA02SubTest = new RNGA02IsDisplayedAndTappableInDeckGroupView();
            foreach (var step in RNGA02SubTest.Run())
                yield return step;

            // InfoButton is pressed when it is non-null, otherwise UpgradeButton is. Both are read
            // from the same instance whose Run was just drained.
            Button actionButton = RNGA02SubTest.InfoButton ?? RNGA02SubTest.UpgradeButton;
            Interaction.FakePress(actionButton);

            var unitDetailScreenIsDisplayed = WaitFor.GameObjectActivated("**/UnitStatsScreen(Clone)_RNGA02");
            yield return unitDetailScreenIsDisplayed.Timeout(5);
        }
    }
}
