/*
 * Runs UI tests for the deck screen, each written as an iterator that the test runner steps
 * through one yielded value at a time. Every test except GridDeckDisplaysCorrectly follows the
 * same setup. It creates a fresh DockScreenIsDisplayed, forwards every result of its Run, and then
 * yields OpenDeckScreen.Run with that same instance. Only after that setup does it wait for named
 * objects under the deck screen. The class holds no fields, so tests share no state, and because
 * the methods are iterators each check runs only when the runner asks for the next item, in the
 * order written.
 */
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine.UI;

public class DeckScreen
{
    /// <summary>
    /// Checks that the top bar appears after the deck screen is opened; unlike the other deck
    /// checks, this path does not include a DeckScreen(Clone) segment.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable HeaderIsDisplayed()
    {
        // A new instance per test keeps one test's state out of the next, and this same instance
        // is later passed to OpenDeckScreen.Run after its own Run has been fully enumerated.
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        // Re-yielding each result hands the sub-test's steps to the runner one by one, so none of
        // the code below this loop runs until every one of them has been consumed.
        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        // OpenDeckScreen.Run is yielded as one value rather than looped over like the sub-test
        // above.
        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        // Unity appends (Clone) to the names of instantiated prefab copies, so this path targets a
        // spawned top bar instance.
        GameObjectActivated headerIsActivated = WaitFor.GameObjectActivated("**/TopBar(Clone)");

        // Yielding the wait hands it to the runner with a 5f timeout; execution of this iterator
        // resumes only when the runner asks for the next item.
        yield return headerIsActivated.Timeout(5f);
    }

    /// <summary>
    /// Runs only the shared setup, the dock check followed by opening the deck screen, with no
    /// further element checks.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable DeckScreenIsDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);
    }

    /// <summary>
    /// Waits for the battle deck background image that sits directly under DeckGroupView inside the
    /// spawned deck screen.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable DeckBackgroundIsDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated deckBackGroundIsActivated = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/ImgBattleDeckBack");

        yield return deckBackGroundIsActivated.Timeout(5f);
    }

    /// <summary>
    /// Checks the title background before the title text; because each wait is yielded in turn, the
    /// text is looked for only once the runner resumes after the first wait.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable DeckTitleIsDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated deckTitleBackgroundIsActivated = WaitFor.GameObjectActivated("**/battleDeckTitle/backTitle");

        yield return deckTitleBackgroundIsActivated.Timeout(5f);

        GameObjectActivated deckTitleTextIsActivated = WaitFor.GameObjectActivated("**/battleDeckTitle/titleText");

        yield return deckTitleTextIsActivated.Timeout(5f);
    }

    /// <summary>
    /// Walks the average cost bar from its container down to its background, both text labels and
    /// the gem icon, one wait at a time.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable AverageCostBarDisplaysCorrectly()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated averageBarAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/AverageBar");

        yield return averageBarAppeared.Timeout(5f);

        // The background path extends the AverageBar path above, so this wait checks a child of
        // the object just confirmed.
        GameObjectActivated averageBarBackgroundAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/AverageBar/backTitleAverage");

        yield return averageBarBackgroundAppeared.Timeout(5f);

        GameObjectActivated averageTextAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/AverageText");

        yield return averageTextAppeared.Timeout(5f);

        GameObjectActivated averageCostTextAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/AverageCostText");

        yield return averageCostTextAppeared.Timeout(5f);

        GameObjectActivated gemIconAppeared = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/GemIcon");

        yield return gemIconAppeared.Timeout(5f);
    }

    /// <summary>
    /// Delegates entirely to DeckGroupViewDisplaysCorrectly and forwards each of its results; it
    /// does not run the dock setup or open the deck screen itself.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable GridDeckDisplaysCorrectly()
    {
        var gridDeckDisplaysCorrectlyTest = new DeckGroupViewDisplaysCorrectly();

        foreach (object result in gridDeckDisplaysCorrectlyTest.Run())
        {
            yield return result;
        }
    }

    /// <summary>
    /// Confirms the training button and its Image and Text children are active, then presses the
    /// button and forwards the results of GameplayScreenAppeared.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable TrainingButtonDisplaysAndWorksCorrectly()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated trainingButtonIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton");
        yield return trainingButtonIsDisplayed.Timeout(5f);

        GameObjectActivated trainingButtonIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton/Image");
        yield return trainingButtonIconIsDisplayed.Timeout(5f);

        GameObjectActivated trainingButtonTextIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton/Text");
        yield return trainingButtonTextIsDisplayed.Timeout(5f);

        var buttonText = trainingButtonTextIsDisplayed.GameObject.GetComponentInChildren<Text>().text;

        // The Button component is read from the container object only after its wait has been
        // yielded, so the lookup happens once the runner has resumed this iterator.
        var trainingButton = trainingButtonIsDisplayed.GameObject.GetComponent<Button>();
        Interaction.FakePress(trainingButton);

        // GameplayScreenAppeared.Run is called statically, unlike the instance-based dock
        // sub-test, and its results are forwarded only after the press.
        foreach (object result in GameplayScreenAppeared.Run())
        {
            yield return result;
        }
    }

    /// <summary>
    /// Uses the same route into training mode as TrainingButtonDisplaysAndWorksCorrectly but skips
    /// the icon and text checks and allows a 10f timeout on the button; the results of
    /// CancelButtonTest follow the press.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable CancelButtonInTrainingModeWorksCorrectly()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated trainingButtonIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/DeckGroupView/TrainingButton");
        yield return trainingButtonIsDisplayed.Timeout(10f);

        var trainingButton = trainingButtonIsDisplayed.GameObject.GetComponent<Button>();
        Interaction.FakePress(trainingButton);

        foreach (object result in CancelButtonTest.Run())
        {
            yield return result;
        }
    }

    /// <summary>
    /// Waits for CardGroupViewSpawnPoint under the deck screen and then reads its
    /// VerticalLayoutGroup; that last statement has no yield after it, so it runs when the runner
    /// advances past the final wait.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable ToBeDiscoveredSectionIsCorrectlyDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated reserveAndToBeDiscoveredSectionIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/CardGroupViewSpawnPoint");

        yield return reserveAndToBeDiscoveredSectionIsDisplayed.Timeout(5f);

        var layoutGroupAppeared = reserveAndToBeDiscoveredSectionIsDisplayed.GameObject.GetComponent<VerticalLayoutGroup>();

    }

    /// <summary>
    /// Checks the to-be-discovered group from its container through the background, the icon layers
    /// and the title text, then ends with its CardGroup child.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable ToBeDiscoveredGroupIsCorrectlyDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated toBeDiscoveredGroupIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView");
        yield return toBeDiscoveredGroupIsDisplayed.Timeout(5f);

        GameObjectActivated toBeDiscoveredGroupBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/CollectionBack");
        yield return toBeDiscoveredGroupBackgroundIsDisplayed.Timeout(5f);

        // The Icon wait comes before its IconBack, CollectionIcon and ShadowIcon children, so the
        // layers are checked parent first.
        GameObjectActivated toBeDiscoveredGroupIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon");
        yield return toBeDiscoveredGroupIconIsDisplayed.Timeout(5f);

        GameObjectActivated toBeDiscoveredGroupIconBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/IconBack");
        yield return toBeDiscoveredGroupIconBackgroundIsDisplayed.Timeout(5f);

        GameObjectActivated toBeDiscoveredGroupCollectionIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/CollectionIcon");
        yield return toBeDiscoveredGroupCollectionIconIsDisplayed.Timeout(5f);

        GameObjectActivated shadowIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/Icon/ShadowIcon");
        yield return shadowIconIsDisplayed.Timeout(5f);

        GameObjectActivated toBeDiscoveredGroupTitleInHeaderIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/**/GroupText");
        yield return toBeDiscoveredGroupTitleInHeaderIsDisplayed.Timeout(5f);

        // GetComponent reads the Text on the GroupText object itself, not on a child; if none is
        // attached, the .text access throws before the assertion is reached.
        var toBeDiscoveredGroupTitleInHeader = toBeDiscoveredGroupTitleInHeaderIsDisplayed.GameObject.GetComponent<Text>().text;
        // The header title must be a non-empty string, because DockScreenTest.TextIsDisplayed
        // fails on null or empty text.
        DockScreenTest.TextIsDisplayed(toBeDiscoveredGroupTitleInHeader);

        GameObjectActivated cardGroupIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/ToBeDiscoveredGroupView/CardGroup");
        yield return cardGroupIsDisplayed.Timeout(5f);
    }

    /// <summary>
    /// Applies the same pattern as the to-be-discovered group to the spawned LockedCardGroupView,
    /// with ArenaIcon in place of CollectionIcon and an explicit GroupHeader/HeaderBackground
    /// chain.
    /// </summary>
    [UITest]
    public System.Collections.IEnumerable LockedCardsGroupViewIsCorrectlyDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        GameObjectActivated lockedCardsAreDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)");
        yield return lockedCardsAreDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader");
        yield return lockedCardsHeaderIsDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader/HeaderBackground");
        yield return lockedCardsHeaderBackgroundIsDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderIconIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/GroupHeader/HeaderBackground/Icon");
        yield return lockedCardsHeaderIconIsDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderIconBackground = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/IconBack");
        yield return lockedCardsHeaderIconBackground.Timeout(5f);

        GameObjectActivated lockedCardsHeaderIconArenaIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/ArenaIcon");
        yield return lockedCardsHeaderIconArenaIsDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderIconShadowIsDisplayed = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/Icon/ShadowIcon");
        yield return lockedCardsHeaderIconShadowIsDisplayed.Timeout(5f);

        GameObjectActivated lockedCardsHeaderTextIsDisplayed =
            WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/**/GroupText");
        // The header text gets a 10f timeout, twice the 5f used for the other parts of this group.
        yield return lockedCardsHeaderTextIsDisplayed.Timeout(10f);

        var lockedCardsHeaderText = lockedCardsHeaderTextIsDisplayed.GameObject.GetComponent<Text>().text;
        DockScreenTest.TextIsDisplayed(lockedCardsHeaderText);

        // CardGroup is matched as a direct child of LockedCardGroupView(Clone), so a card group
        // nested deeper under the header would not satisfy this path.
        GameObjectActivated lockedCardsCardGroup = WaitFor.GameObjectActivated("**/DeckScreen(Clone)/**/LockedCardGroupView(Clone)/CardGroup");
        yield return lockedCardsCardGroup.Timeout(5f);
    }
}
