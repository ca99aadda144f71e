/*
 * Two deck screen checks. One forwards every result of DeckGroupViewDisplaysCorrectly, and the
 * other runs the dock setup, opens the deck screen and waits for eight named card objects under
 * GridDeck.
 */
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;

namespace Garvotor.Ui_Test
{
    public class BasicStarterDeckDisplaysCorrectlyWhenUserCompletesTutorial
    {
        [UITest]
        public System.Collections.IEnumerable GridDeckDisplaysCorrectly()
        {
            var gridDeckDisplaysCorrectlyTest = new DeckGroupViewDisplaysCorrectly();

            foreach (object result in gridDeckDisplaysCorrectlyTest.Run())
            {
                yield return result;
            }
        }

        [UITest]
        public System.Collections.IEnumerable CardsInGridAreDisplayed()
        {
            var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

            foreach (object result in dockScreenIsDisplayedTest.Run())
            {
                yield return result;
            }

            yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

            // Each entry is a full path ending in a card object's name under GridDeck; expecting
            // another card in the grid means adding its path here.
            string[] tropas = {
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA01",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA01",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA02",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA02",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/ITMA01",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/ITMA04",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/MELA08",
            "**/DeckScreen(Clone)/**/DeckGroupView/GridDeck/RNGA04"
            };

            // One wait is yielded per path in array order, each with a 5f timeout, so a card is
            // looked for only after the runner resumes from the previous wait.
            foreach (string tropa in tropas)
            {
                yield return WaitFor.GameObjectActivated(tropa).Timeout(5f);
            }
        }
    }
}
