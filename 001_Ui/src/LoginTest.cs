/*
 * Tests the start of the app: the splash screen appears and carries a SplashScreen component, it
 * leaves within a time limit, and the main screen appears. The path patterns are kept in fields
 * shared by the tests.
 */
using System.Collections;
using System.Diagnostics;
using Garvotor.UITester;
using Garvotor.Logger;

public class LoginTest
{
    private string splashPattern = "**/SplashScreen(Clone)";
    private string mainScreenPattern = "**/MainScreen(Clone)";
    private string dockScreenPattern = "**/DockScreen(Clone)";

    [UITest]
    public IEnumerable ShowSplashScreen()
    {
        var splashAppeared = WaitFor.GameObjectActivated(splashPattern);

        yield return splashAppeared.Timeout(5f);

        // GetComponent returns null when the object has no SplashScreen component, and the
        // assertion then reports that case.
        var splashScreen = splashAppeared.GameObject.GetComponent<SplashScreen>();

        Assert.IsNotNull(splashScreen, () => 
            DLog.Error("No tiene attacheado un SplashScreen"));

    }

    [UITest]
    public IEnumerable SplashScreenStays()
    {
        var splashAppeared = WaitFor.GameObjectActivated(splashPattern);

        yield return splashAppeared.Timeout(5f);

        // Timing starts when the splash is found, not at launch, so only the time until it
        // disappears is measured. With the check below, 7999 ms passes and 8000 ms fails.
        var clock = Stopwatch.StartNew();

        yield return WaitFor.GameObjectDissapeared(splashAppeared.GameObject).Timeout(10f);

        var elapsed = clock.ElapsedMilliseconds;

        Assert.IsTrue(elapsed < 8000, 
            () => DLog.Error("Estuvo en pantalla " + elapsed + " y se esperaba menos de 8000ms"));
    }

    [UITest]
    public IEnumerable ShowMainScreen()
    {
        var mainScreenAppeared = WaitFor.GameObjectActivated(mainScreenPattern);

        yield return mainScreenAppeared.Timeout(10f);
    }

}
