/*
 * UI tests around starting a match. Each test first runs the splash-and-main sub-test. The match
 * tests then wait for the battle button, press it, and hand over either to the gameplay-screen
 * check or to the cancel-button check.
 */
using System.Collections;
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.UI;
using GameObject = UnityEngine.GameObject;

public class StartMatchTest
{
    [UITest]
    public IEnumerable ShowMainScreen()
    {
        foreach (var p in SplashAndMainAppeared.Run()) yield return p;
    }

    [UITest]
    public IEnumerable StartRealTimeMatch()
    {
        foreach (var p in SplashAndMainAppeared.Run()) yield return p;

        var battleButtonAppeared = WaitFor.GameObjectActivated("**/BattleButton");
        // The battle button gets a timeout of 15, longer than the 5 used in the sub-tests.
        yield return battleButtonAppeared.Timeout(15);
        var battleButton = battleButtonAppeared.GameObject.GetComponent<Button>();
        Interaction.FakePress(battleButton);
        foreach (var p in GameplayScreenAppeared.Run()) yield return p;
    }
    
    [UITest]
    public IEnumerable CancelButtonWorksCorrectly()
    {
        foreach (var p in SplashAndMainAppeared.Run()) yield return p;

        var battleButtonAppeared = WaitFor.GameObjectActivated("**/BattleButton");
        yield return battleButtonAppeared.Timeout(15);
        var battleButton = battleButtonAppeared.GameObject.GetComponent<Button>();
        Interaction.FakePress(battleButton);
        foreach (var p in CancelButtonTest.Run()) yield return p;
    }
}
