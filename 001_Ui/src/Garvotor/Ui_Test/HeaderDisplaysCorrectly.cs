/*
 * Checks the top bar: the experience bar and its number text, the soft currency widget and its
 * button, and the settings menu. Every test first forwards the steps of a sub-test, then works on
 * objects that sub-test found, such as ExpNumberAppeared and ExpBarAppeared. The static helpers
 * parse the experience text, of the form value/max, into a ratio. They then assert either that the
 * ratio lies between 0 and 1, or that it matches the slider's value/maxValue within 0.05.
 */
using System.Collections;
using DG.Tweening;
using Garvotor.Ui_Test.SubTests;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assert = Garvotor.UITester.Assert;

namespace Garvotor.Ui_Test
{
    public class HeaderDisplaysCorrectly
    {
        [UITest]
        public IEnumerable UserLevelIsCorrectlyDisplayed()
        {
            ExpBarInHeaderIsDisplayed test = new ExpBarInHeaderIsDisplayed();
            foreach (var result in test.Run())
            {
                yield return result;
            }
        }

        [UITest]
        public IEnumerable ExpNumberDisplaysWithCorrectFormat()
        {
            ExpBarInHeaderIsDisplayed test = new ExpBarInHeaderIsDisplayed();
            foreach (var result in test.Run())
            {
                yield return result;
            }
            // This is read only after the loop has finished, so the sub-test's wait for this
            // object has already completed.
            var expNumber = test.ExpNumberAppeared.GameObject.GetComponent<Text>().text;
           AssertHasXpFormat(expNumber);
           CheckValidXpRatio(expNumber);
        }
        
        [UITest]
        public IEnumerable ValueAndMaxValueRatiosAreValid()
        {
            ExpBarInHeaderIsDisplayed test = new ExpBarInHeaderIsDisplayed();
            foreach (var result in test.Run())
            {
                yield return result;
            }
            var xpProgressTxt = test.ExpNumberAppeared.GameObject.GetComponent<Text>().text; 
            var slider = test.ExpBarAppeared.GameObject.GetComponent<Slider>();
            
            // Compares the ratio in the text with the slider's fill ratio. For example, "45 / 100"
            // against value 43 and maxValue 100 gives 0.45 - 0.43 = 0.02, inside the 0.05
            // tolerance.
            CheckEqualsRatios(xpProgressTxt, slider.value, slider.maxValue);
        }

        [UITest]
        public IEnumerable SoftCurrencyIsCorrectlyDisplayed()
        {
            ExpBarInHeaderIsDisplayed test = new ExpBarInHeaderIsDisplayed();
            foreach (var result in test.Run())
            {
                yield return result;
            }
            var softCurrencyAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/SoftCurrency");
            yield return softCurrencyAppeared.Timeout(5f);
            
            var softCurrencyBackground = WaitFor.GameObjectActivated("**/TopBar(Clone)/SoftCurrency/Back/BackContainerTop");
            yield return softCurrencyBackground.Timeout(5f);
            
            var softCurrencyIconAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/SoftCurrency/Back/SoftCurrencyIcon");
            yield return softCurrencyIconAppeared.Timeout(5f);
            
            var softCurrencyTextAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/SoftCurrency/SoftCurrencyText");
            yield return softCurrencyTextAppeared.Timeout(5f);
            
            var softCurrencyButtonAppeared = WaitFor.GameObjectActivated("**/TopBar(Clone)/SoftCurrency/Button");
            yield return softCurrencyButtonAppeared.Timeout(5f);
            // GetComponentInChildren looks at the Button object itself before its children.
            var softCurrenctyButton = softCurrencyButtonAppeared.GameObject.GetComponentInChildren<Button>();
            Interaction.FakePress(softCurrenctyButton);

            // The press passes only if the shop screen then activates; this wait allows 10 instead
            // of the 5 used elsewhere.
            yield return WaitFor.GameObjectActivated("**/ShopScreen(Clone)").Timeout(10f);

        }
        
        [UITest]
        public IEnumerable SettingsButtonIsDisplayedAndWorksCorrectly()
        {
            OpenSettingsMenu settingsMenuAppeared = new OpenSettingsMenu();
            foreach (var result in settingsMenuAppeared.Run())
            {
                yield return result;
            }
        }

        public static float GetBarWidth(string barName)
        {
            // GameObject.Find returns null when no active object has this name. The cast throws
            // unless the transform is a RectTransform, as it is for UI objects.
            var gameObject = GameObject.Find(barName);
            RectTransform rt = (RectTransform) gameObject.transform;
            return rt.rect.width;
        }
        
        public static void AssertHasXpFormat(string input)
        {
            // Accepts one to three digits, then a slash with either one whitespace on each side or
            // none, then one to three digits. So "45 / 100" and "45/100" match, but "45 /100" does
            // not. IsMatch searches anywhere in the text.
            var pattern = "\\d{1,3}(\\s/\\s|/)\\d{1,3}";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            var hasCorrectFormat = regex.IsMatch(input);
            
            var expected = true;
            Assert.AreEqual(expected, hasCorrectFormat);
            
        }

        void CheckValidXpRatio(string xp)
        {
            var ratio = CalculateRatioFromString(xp); 
            // NaN from 0/0 fails both comparisons, so it counts as invalid, and so does Infinity
            // from a zero max.
            var valid = ratio >= 0 && ratio <= 1;
            var expectedValid = true;
            Assert.AreEqual(expectedValid, valid);

        }

        public static float CalculateRatioFromString(string xp)
        {
            // Splitting "45 / 100" yields "45 " and " 100", and float.Parse's default style
            // accepts the surrounding spaces, giving 45 / 100 = 0.45. Text without a slash has no
            // second element and throws.
            var stringValues = xp.Split('/');
            var lastValue = float.Parse(stringValues[0]);
            var firstValue = float.Parse(stringValues[1]);
            var ratio = lastValue / firstValue;
            return ratio;
        }

        public static void CheckEqualsRatios(string ratioText, float value, float maxValue)
        {
            var xpProgress = CalculateRatioFromString(ratioText);
            var sliderValue = value / maxValue;
            var difference = xpProgress - sliderValue;

            var expectedDiffAprox = 0f;
            Assert.AreApproximatelyEqual(expectedDiffAprox, difference, 0.05f);


        }
        
    }
}
