/*
 * Tests that the main screen and the parts of its profile and arena areas appear. Each test first
 * yields every step of SplashAndMainAppeared and then waits for objects by path pattern. The elo
 * test also reads the shown text and passes it to HeaderDisplaysCorrectly.AssertHasXpFormat.
 * Patterns for the profile area are kept in fields.
 */
using System.Collections;
using Garvotor.Framework.UI;
using Garvotor.UITester;
using UnityEngine.UI;
using Garvotor.Ui_Test.SubTests;
using Garvotor.Ui_Test;
using UnityEngine;
using Garvotor.Logger;

public class MainScreenUITests
{
    private string _profileInfoPattern = "**/MainScreenArena/ProfileInfo";
    private string _avatarPattern = "**/MainScreenArena/ProfileInfo/AvatarHolder";
    /// <summary>
    /// Requires the object named hector(Clone) below AvatarHolder, so a different avatar object in
    /// that place fails the test.
    /// </summary>
    private string _avatarChampionPattern = "**/MainScreenArena/ProfileInfo/AvatarHolder/**/hector(Clone)";          

    /// <summary>
    /// These three patterns start at ProfileInfo with a * segment instead of the full
    /// MainScreenArena path.
    /// </summary>
    private string _profileMedalBackgroundPattern = "**/ProfileInfo/*/MedalBack";
    private string _profileInfoMedalIconPattern = "**/ProfileInfo/*/MedalIcon";
    private string _profileInfoEloTextPattern = "**/ProfileInfo/*/EloText";

    [UITest]
    public IEnumerable MainScreenIsDisplayed()
    {
        // The test consists only of the shared sub-test steps.
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;
    }

    [UITest]
    public IEnumerable ChestContainerIsDisplayed()
    {

        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        var chestAppeared = WaitFor.GameObjectActivated("**/Chest");

        yield return chestAppeared.Timeout(10f);
    }

    [UITest]
    public IEnumerable ProfileInfoIsDisplayed()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        var profileInfoDisplaysCorrectly = WaitFor.GameObjectActivated(_profileInfoPattern);

        yield return profileInfoDisplaysCorrectly.Timeout(5f);
    }

    [UITest]
    public IEnumerable AvatarIsCorrectlyDisplayed()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        var avatarIsDisplayed = WaitFor.GameObjectActivated(_avatarPattern);
        // The holder is waited for before the champion inside it.
        yield return avatarIsDisplayed.Timeout(5f);

        var avatarChampionIsDisplayed = WaitFor.GameObjectActivated(_avatarChampionPattern);
        yield return avatarChampionIsDisplayed.Timeout(5f);
    }

    [UITest]
    public IEnumerable PlayerNameIsShowed()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        var playerNameAppeared = WaitFor.GameObjectActivated("**/PlayerName");

        yield return playerNameAppeared.Timeout(10f);
    }

    [UITest]
    public IEnumerable EloPanelDisplaysCorrectly()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        // EloText is first waited for through its full path under EloBack. The text that gets
        // checked comes from the later wait on _profileInfoEloTextPattern.
        var eloPanelAppeared = WaitFor.GameObjectActivated("**/MainScreenArena/ProfileInfo/EloBack/EloText");

        yield return eloPanelAppeared.Timeout(10f);

        var medalBackgroundIsActivated = WaitFor.GameObjectActivated(_profileMedalBackgroundPattern);

        yield return medalBackgroundIsActivated.Timeout(10f);

        var medalIconIsActivated = WaitFor.GameObjectActivated(_profileInfoMedalIconPattern);

        yield return medalIconIsActivated.Timeout(10f);

        var eloTextIsActivated = WaitFor.GameObjectActivated(_profileInfoEloTextPattern);

        yield return eloTextIsActivated.Timeout(10f);

        // The text is read only after the EloText wait finishes. It is logged before the format
        // assertion, so the value is on record when the assertion fails.
        var eloText = eloTextIsActivated.GameObject.GetComponent<Text>().text;

        DLog.Info(eloText);

        HeaderDisplaysCorrectly.AssertHasXpFormat(eloText);
    }

    [UITest]
    public IEnumerable ArenaThumbnailIsDisplayed()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        var arenaThumbnailIsDisplayed = WaitFor.GameObjectActivated("**/MainScreenArena/ArenaAnimationHolder");

        // The thumbnail holder gets 10f, and once it has appeared, its title, title text and icon
        // each get 5f.
        yield return arenaThumbnailIsDisplayed.Timeout(10f);

        var arenaThumbnailTitleIsDisplayed = WaitFor.GameObjectActivated("**/MainScreenArena/ArenaAnimationHolder/ArenaTitle");

        yield return arenaThumbnailTitleIsDisplayed.Timeout(5f);

        // From here on, the patterns start at ArenaTitle instead of the full MainScreenArena path.
        var arenaTitleTextIsDisplayed = WaitFor.GameObjectActivated("**/ArenaTitle/ArenaTitleTxt");

        yield return arenaTitleTextIsDisplayed.Timeout(5f);

        var arenaThumbnailIconIsDisplayed = WaitFor.GameObjectActivated("**/ArenaTitle/ArenaIcon");

        yield return arenaThumbnailIconIsDisplayed.Timeout(5f);
    }

}
