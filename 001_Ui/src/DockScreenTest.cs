/*
 * Tests the dock's navigation buttons with the same iterator pattern, where each test forwards
 * every result of a fresh DockScreenIsDisplayed run. All tests except
 * DockScreenIsCorrectlyDisplayed then open a screen through OpenDeckScreen or OpenShopScreen,
 * passing that same instance. They then read its DeckButton, MainButton or ShopButton. Button
 * labels are checked with TextIsDisplayed, which DeckScreen also calls to check header text.
 */
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine.UI;

public class DockScreenTest
{
    [UITest]
    public System.Collections.IEnumerable DockScreenIsCorrectlyDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        // Checks the icon holder of each of the three dock buttons in order: Deck, Main, then
        // Shop.
        GameObjectActivated deckScreenButtonIcon = WaitFor.GameObjectActivated("**/DockContent/DeckButton/IconHolder");
        yield return deckScreenButtonIcon.Timeout(5f);

        GameObjectActivated mainScreenButtonIcon = WaitFor.GameObjectActivated("**/DockContent/MainButton/IconHolder");
        yield return mainScreenButtonIcon.Timeout(5f);

        GameObjectActivated shopScreenButtonIcon = WaitFor.GameObjectActivated("**/DockContent/ShopButton/IconHolder");
        yield return shopScreenButtonIcon.Timeout(5f);
    }

    [UITest]
    public System.Collections.IEnumerable DeckScreenIsDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        // GetComponentInChildren searches the button's own GameObject before its children, so the
        // label may sit on either.
        var deckScreenButtonText =
            dockScreenIsDisplayedTest.DeckButton.gameObject.GetComponentInChildren<Text>().text;
        TextIsDisplayed(deckScreenButtonText);
    }

    [UITest]
    public System.Collections.IEnumerable MainScreenIsDisplayedFromDeckScreen()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenDeckScreen.Run(dockScreenIsDisplayedTest);

        // MainButton is read only after the dock sub-test and OpenDeckScreen.Run have been
        // yielded, so the press happens after the deck screen step.
        Interaction.FakePress(dockScreenIsDisplayedTest.MainButton);

        // The wait is created and yielded in one expression because its object is not inspected
        // afterwards.
        yield return WaitFor.GameObjectActivated("**/MainScreen(Clone)").Timeout(5f);

        var mainScreenButtonText =
            dockScreenIsDisplayedTest.MainButton.gameObject.GetComponentInChildren<Text>().text;
        TextIsDisplayed(mainScreenButtonText);
    }

    [UITest]
    public System.Collections.IEnumerable ShopScreenIsDisplayed()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();
        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenShopScreen.Run(dockScreenIsDisplayedTest);

        var shopScreenButtonText =
            dockScreenIsDisplayedTest.ShopButton.gameObject.GetComponentInChildren<Text>().text;
        TextIsDisplayed(shopScreenButtonText);
    }

    [UITest]
    public System.Collections.IEnumerable MainScreenIsDisplayedFromShopScreen()
    {
        var dockScreenIsDisplayedTest = new DockScreenIsDisplayed();

        foreach (object result in dockScreenIsDisplayedTest.Run())
        {
            yield return result;
        }

        yield return OpenShopScreen.Run(dockScreenIsDisplayedTest);
        // The press follows the OpenShopScreen step immediately, with no wait in between.
        Interaction.FakePress(dockScreenIsDisplayedTest.MainButton);

        yield return WaitFor.GameObjectActivated("**/MainScreen(Clone)").Timeout(5f);
    }

    /// <summary>
    /// Asserts that text is neither null nor empty. For example, "" gives isDisplayed true, which
    /// differs from the expected false and fails, while "Deck" gives false and passes.
    /// </summary>
    public static void TextIsDisplayed(string text)
    {
        var isDisplayed = string.IsNullOrEmpty(text);
        var expectedMessage = false;
        Assert.AreEqual(expectedMessage, isDisplayed);
    }
}
