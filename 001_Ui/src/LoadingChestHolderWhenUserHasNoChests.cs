/*
 * Tests the chest holder on the main screen. Every test first yields all steps of
 * SplashAndMainAppeared. Three tests then run an OpenCountTextAppeared sub-test and use its Text,
 * a count written as current/max. That text is checked either by the two private parsers below or
 * by HeaderDisplaysCorrectly.CheckEqualsRatios, which compares it against the VictoryBar slider's
 * value and maxValue.
 */
using System.Collections;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using Garvotor.Ui_Test;
using UnityEngine;
using UnityEngine.UI;
using Garvotor.Logger;

public class LoadingChestHolderWhenUserHasNoChests
{
    [UITest]
    public IEnumerable ChestContainerIsDisplayed()
    {


        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        // The chest container gets a 10f timeout, twice the 5f used for the holder parts in the
        // next test.
        var chestAppeared = WaitFor.GameObjectActivated("**/Chest");

        yield return chestAppeared.Timeout(10f);
    }

    [UITest]
    public IEnumerable LoadingChestHolderIsCorrectlyDisplayed()
    {


        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        // The holder is waited for before its parts, which are then checked one after another,
        // each with its own 5f timeout.
        var loadingChestAppeared = WaitFor.GameObjectActivated("**/Chest/LoadingChestHolder");

        yield return loadingChestAppeared.Timeout(5f);

        var progressBarIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/**/VictoryBar");

        yield return progressBarIsDisplayed.Timeout(5f);

        var chestHolderTopIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/CentralButtonTop");

        yield return chestHolderTopIsDisplayed.Timeout(5f);

        var chestHolderBodyIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/CentralButtonBody");

        yield return chestHolderBodyIsDisplayed.Timeout(5f);

        var chestHolderFrameIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/CentralButtonFrame");

        yield return chestHolderFrameIsDisplayed.Timeout(5f);

        var chestHolderIconIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/CentralButtonIconReady");

        yield return chestHolderIconIsDisplayed.Timeout(5f);

        var chestHolderTextIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/ChestText");

        yield return chestHolderTextIsDisplayed.Timeout(5f);

        var chestHolderProgressTextIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/CentralButton/BarText");

        yield return chestHolderProgressTextIsDisplayed.Timeout(5f);

        var chestHolderAssetIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/*/ChestOnHolder/ChestOffImg");

        yield return chestHolderAssetIsDisplayed.Timeout(5f);
    }

    [UITest]
    public IEnumerable ForOpenCountTextIsCorrectlyDisplayedAndAValidFormat()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        OpenCountTextAppeared openCountText = new OpenCountTextAppeared();
        // Text is read only after this loop ends, so the sub-test has run every step before the
        // count is parsed.
        foreach (var step in openCountText.Run())
            yield return step;

        DLog.Info(openCountText.Text);

        // Passes only when the count is below its maximum: "3/5" gives true, while a full "5/5"
        // gives false and fails the test.
        bool wasChecked = MedalCountIsAValidFormat(openCountText.Text);

        bool validFormat = true;

        Assert.AreEqual(validFormat, wasChecked);
    }


    [UITest]
    public IEnumerable ForOpenCountWhenUserHasOneMedalDisplaysCorrectly()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        OpenCountTextAppeared openCountText = new OpenCountTextAppeared();
        foreach (var step in openCountText.Run())
            yield return step;

        // Passes only for a count of exactly 1 out of 5.
        bool checkedOpenCount = MedalCountWhenUserHasOneMedal(openCountText.Text);
        bool validOpenCount = true;

        DLog.Info("Medal count when user has one medal: " + checkedOpenCount);

        Assert.AreEqual(validOpenCount, checkedOpenCount);

    }


    [UITest]
    public IEnumerable ProgressBarIsActivatedAndRatioIsValid()
    {
        foreach (var step in SplashAndMainAppeared.Run())
            yield return step;

        OpenCountTextAppeared openCountText = new OpenCountTextAppeared();
        foreach (var step in openCountText.Run())
            yield return step;

        var progressBarIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/**/VictoryBar");

        yield return progressBarIsDisplayed.Timeout(5f);

        var progressBarBackgroundIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/**/VictoryBar/Background");

        yield return progressBarBackgroundIsDisplayed.Timeout(5f);

        var progressBarFillIsDisplayed = WaitFor.GameObjectActivated("**/LoadingChestHolder/**/VictoryBar/Fill");

        yield return progressBarFillIsDisplayed.Timeout(5f);

        // The Slider is taken from the VictoryBar object only after the bar, its Background and
        // its Fill have all been waited for.
        var progressChestSlider = progressBarIsDisplayed.GameObject.GetComponent<Slider>();

        HeaderDisplaysCorrectly.CheckEqualsRatios(openCountText.Text, progressChestSlider.value, progressChestSlider.maxValue);

        DLog.Info("Chest Progress Text: " + openCountText.Text + " - Slider Value: " + progressChestSlider.value + " - Slider Max Value: " + progressChestSlider.maxValue);
    }


    /// <summary>
    /// Splits the text at '/', parses the first two pieces as floats and returns whether current is
    /// below max. For example, "4/5" becomes 4 and 5, so the result is true. Text without '/'
    /// yields one piece, and indexing [1] throws IndexOutOfRangeException. A non-numeric piece
    /// makes float.Parse throw FormatException. Any pieces after the second are ignored.
    /// </summary>
    private bool MedalCountIsAValidFormat(string medalCount)
    {

        string[] countSeparated = medalCount.Split('/');

        float current = float.Parse(countSeparated[0]);
        float max = float.Parse(countSeparated[1]);

        return current < max;

    }


    /// <summary>
    /// Parses the same current/max form and returns true only when current is 1 and max is 5. So
    /// "1/5" gives true, while "2/5" or "1/10" gives false. Text without '/' or with non-numbers
    /// throws the same exceptions as the parser above.
    /// </summary>
    private bool MedalCountWhenUserHasOneMedal(string medalCount)
    {

        string[] countSeparated = medalCount.Split('/');

        float current = float.Parse(countSeparated[0]);
        float max = float.Parse(countSeparated[1]);

        if (current == 1 && max == 5)
            return true;
        else
            return false;
    }

}
