/*
 * UI tests for the user preferences popup. Each test builds its own OpenSettingsMenu and runs it
 * to bring the popup up. It then waits for elements found through the private path patterns. Some
 * tests also press a control and assert that its state flipped. The tests share nothing but the
 * pattern strings, so each can run on its own.
 */
using System.Collections;
using Garvotor.UITester;
using Garvotor.Ui_Test.SubTests;
using UnityEngine;
using UnityEngine.UI;
using Ui.Widgets;

public class SettingsPopUpDisplaysCorrectly
{
    /// <summary>
    /// Each pattern below except the selector one starts at UserPreferencesPopup(Clone), so a match
    /// has to lie inside that popup.
    /// </summary>
    private string _closeButtonInSettingsPopupPattern = "**/UserPreferencesPopup(Clone)/**/CloseBtn";
    private string _titleTextPattern = "**/UserPreferencesPopup(Clone)/**/TitleText";
    private string _languageTextPattern = "**/UserPreferencesPopup(Clone)/**/Language";
    private string _languageButtonPattern = "**/UserPreferencesPopup(Clone)/**/LanguageBtn";
    /// <summary>
    /// Names a separate popup object that the language button test expects to appear after the
    /// press.
    /// </summary>
    private string _languageSelectorPopupPattern = "**/SelectLanguagePopup(Clone)";
    private string _musicTextPattern = "**/UserPreferencesPopup(Clone)/**/MusicText/Music";
    private string _musicTogglePattern = "**/UserPreferencesPopup(Clone)/**/MusicToggle";
    private string _soundTextPattern = "**/UserPreferencesPopup(Clone)/**/MusicToggle";
    private string _soundTogglePattern = "**/UserPreferencesPopup(Clone)/**/SoundToggle";
    private string _musicSliderBackgroundPattern = "**/UserPreferencesPopup(Clone)/**/MusicBar/*/Background";
    private string _musicSliderFillPattern = "**/UserPreferencesPopup(Clone)/**/MusicBar/**/Fill";
    private string _soundSliderBackgroundPattern = "**/UserPreferencesPopup(Clone)/**/SoundBar/*/Background";
    private string _soundSliderFillPattern = "**/UserPreferencesPopup(Clone)/**/SoundBar/**/Fill";
    private string _pushNotificationTogglePattern = "**/UserPreferencesPopup(Clone)/**/PushNotificationToggle/Toggle";
    private string _pushNotificationToggleTextPattern = "**/UserPreferencesPopup(Clone)/**/PushNotificationToggle/**/Label";
    
    [UITest]
    public IEnumerable ShowSettingsMenu()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;
    }
    
    [UITest]
    public IEnumerable SettingsMenuCloses()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var closeButtonAppeared = WaitFor.GameObjectActivated(_closeButtonInSettingsPopupPattern);
        yield return closeButtonAppeared.Timeout(5);
        // GetComponentInChildren also searches the matched object itself, so the Button may sit on
        // CloseBtn or on any descendant.
        var closeButton = closeButtonAppeared.GameObject.GetComponentInChildren<Button>();
        Interaction.FakePress(closeButton);

        // Waits on the exact popup object OpenSettingsMenu captured, rather than on a new pattern
        // search. This wait uses a timeout of 10 instead of 5.
        yield return WaitFor.GameObjectDissapeared(settingsMenuAppeared.SettingsMenuAppeared.GameObject)
            .Timeout(10);
    }
    
    [UITest]
    public IEnumerable TitleTextIsDisplayed()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var titleTextAppeared = WaitFor.GameObjectActivated(_titleTextPattern);
        yield return titleTextAppeared.Timeout(5);
    }
    
    [UITest]
    public IEnumerable LanguageTextIsDisplayed()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var languageTextAppeared = WaitFor.GameObjectActivated(_languageTextPattern);
        yield return languageTextAppeared.Timeout(5);
    }

    [UITest]
    public IEnumerable LanguageButtonIsDisplayedAndWorksCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var languageButtonAppeared = WaitFor.GameObjectActivated(_languageButtonPattern);
        yield return languageButtonAppeared.Timeout(5);
        var languageButton = languageButtonAppeared.GameObject.GetComponent<Button>();
        Interaction.FakePress(languageButton);

        // The selector popup is matched anywhere in the hierarchy and gets a shorter timeout of 2.
        yield return WaitFor.GameObjectActivated(_languageSelectorPopupPattern).Timeout(2);
    }
    
    [UITest]
    public IEnumerable MusicToggleDisplaysAndWorksCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var musicTextAppeared = WaitFor.GameObjectActivated(_musicTextPattern);
        yield return musicTextAppeared.Timeout(5);

        var musicToggleAppeared = WaitFor.GameObjectActivated(_musicTogglePattern);
        yield return musicToggleAppeared.Timeout(5);
        var musicToggleView = musicToggleAppeared.GameObject.GetComponent<ToggleView>();
        // The state is read, the ToggleView is pressed, and it is read again with no yield in
        // between, so the press has to change IsOn at once. For example, before = true gives
        // expected = false.
        bool before = musicToggleView.IsOn();
        Interaction.FakePress(musicToggleView);
        bool actual = musicToggleView.IsOn();
        bool expected = !before;
        Assert.AreEqual(expected, actual);
    }
    
    
    [UITest]
    public IEnumerable SoundToggleDisplaysAndWorksCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var soundTextAppeared = WaitFor.GameObjectActivated(_soundTextPattern);
        yield return soundTextAppeared.Timeout(5);

        var soundToggleAppeared = WaitFor.GameObjectActivated(_soundTogglePattern);
        yield return soundToggleAppeared.Timeout(5);
        var soundToggleView = soundToggleAppeared.GameObject.GetComponent<ToggleView>();
        // Same flip check as the music toggle. A true state before the press must read false
        // straight after it.
        bool before = soundToggleView.IsOn();
        Interaction.FakePress(soundToggleView);
        bool actual = soundToggleView.IsOn();
        bool expected = !before;
        Assert.AreEqual(expected, actual);
    }

    
    [UITest]
    public IEnumerable MusicBarDisplaysCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        // Only checks that the background and fill become active. No slider value is read or
        // changed.
        var musicBarSliderBackgroundAppeared = WaitFor.GameObjectActivated(_musicSliderBackgroundPattern);
        yield return musicBarSliderBackgroundAppeared.Timeout(5);

        var musicBarSliderFillAppeared = WaitFor.GameObjectActivated(_musicSliderFillPattern);
        yield return musicBarSliderFillAppeared.Timeout(5);
    }
    
    [UITest]
    public IEnumerable SoundBarDisplaysCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        // Only checks that the sound slider's background and fill become active. No slider value
        // is read or changed.
        var soundBarSliderBackgroundAppeared = WaitFor.GameObjectActivated(_soundSliderBackgroundPattern);
        yield return soundBarSliderBackgroundAppeared.Timeout(5);

        var soundBarSliderFillAppeared = WaitFor.GameObjectActivated(_soundSliderFillPattern);
        yield return soundBarSliderFillAppeared.Timeout(5);
    }
    
    [UITest]
    public IEnumerable PushNotificationToggleDisplaysAndWorksCorrectly()
    {
        var settingsMenuAppeared = new OpenSettingsMenu();
        foreach (var p in settingsMenuAppeared.Run()) yield return p;

        var pushNotificationToggleAppeared = WaitFor.GameObjectActivated(_pushNotificationTogglePattern);
        yield return pushNotificationToggleAppeared.Timeout(5);

        
        // The label must also appear before the toggle state is read.
        var pushNotificationToggleTextAppeared = WaitFor.GameObjectActivated(_pushNotificationToggleTextPattern);
        yield return pushNotificationToggleTextAppeared.Timeout(5);
        
        // This control is a standard Toggle, so its state comes from isOn and it is driven with
        // FakeToggle instead of FakePress. The state is re-read with no yield, so the flip has to
        // be immediate.
        var pushNotificationToggle = pushNotificationToggleAppeared.GameObject.GetComponent<Toggle>();
        bool before = pushNotificationToggle.isOn;
        Interaction.FakeToggle(pushNotificationToggle);
        bool actual = pushNotificationToggle.isOn;
        bool expected = !before;
        Assert.AreEqual(expected, actual);
    }
   
}
