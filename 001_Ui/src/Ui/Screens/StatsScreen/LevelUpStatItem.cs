/*
 * Builds and animates one stat row of the level-up display. Create loads the prefab from Resources
 * and fills it from a PrimaryStatElement's level-up texts, image and localized title. The detail
 * button is shown only for elements that have details. AnimateLevelUpStats then waits a fixed
 * delay, counts the shown value up by the diff and pulses its scale. For power-up elements, the
 * detail button opens the power-up explanation pop-up.
 */
using System;
using Assets.Scripts.Ui;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.StatsScreen
{
    public class LevelUpStatItem : MonoBehaviour
    {
        private const string PrefabPath = "UI/Screens/LevelUpStatIcon";
        /// <summary>
        /// Both the count-up and the scale pulse wait this long before starting; the count-up then
        /// lasts LevelUpTweenDuration seconds.
        /// </summary>
        private const float LevelUpTweenDelay = 1.5f;
        private const float LevelUpTweenDuration = 1f;

        private PrimaryStatElement _primaryStatElement;

        public Text Title;
        public Text Value;
        public Color Color;
        public Image Image;
        public Image StatValueIcon;
        public Text LevelUpDiff;
        public Image IconBackground;
        public Image HolderBackground;
        public Button ViewDetailButton;

        public static LevelUpStatItem Create(PrimaryStatElement primaryStatElement)
        {
            LevelUpStatItem prefab = Resources.Load<LevelUpStatItem>(PrefabPath);
            LevelUpStatItem levelUpStat = Instantiate(prefab);
            levelUpStat._primaryStatElement = primaryStatElement;

            levelUpStat.Value.text = primaryStatElement.GetLevelUpTextValue();
            levelUpStat.LevelUpDiff.text = primaryStatElement.GetLevelUpTextValueDiff();
            levelUpStat.Image.sprite = primaryStatElement.StatImage;
            levelUpStat.Title.text = ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager().GetText(primaryStatElement.TitleKey);
            levelUpStat.ViewDetailButton.onClick.AddListener(levelUpStat.ViewStatDetailScreen);
            // HasDetails is true only when IsPowerUp is, so only power-up rows get the button.
            levelUpStat.ViewDetailButton.gameObject.SetActive(primaryStatElement.HasDetails());

            return levelUpStat;
        }

        private void ViewStatDetailScreen()
        {
            // Clicking does nothing for elements that are not power-ups.
            if (_primaryStatElement.IsPowerUp())
            {
                var manager = ApplicationContext.Get().GetApplicationComponent().GetUIManager();
                // The screen is opened from a DOTween sequence callback and receives this item's
                // element cast to PowerUpsStatElement.
                Tween animationFinishedTween = DOTween.Sequence().AppendCallback(() =>
                {
                    manager.ShowScreen<PowerUpsStatElement>("ExplanationPowerUpContainerPopUp",
                        this._primaryStatElement as PowerUpsStatElement, true);
                });
            }
        }

        public void AnimateLevelUpStats()
        {
            AnimateLevelUpStatItem();
        }

        private void AnimateLevelUpStatItem()
        {
            TweenNumbersSum();
            TweenScaleNumbers();
        }

        private void TweenNumbersSum()
        {
            // A stat that does not rise has an empty diff and nothing to count up.
            if (string.IsNullOrEmpty(LevelUpDiff.text)) return;
            // Integer texts such as "5" and "2" count from 5 to 7. Anything else, such as "3.3"
            // from duration stats, goes to the double path.
            if (int.TryParse(Value.text, out var oldValue) && int.TryParse(LevelUpDiff.text, out var diffWithNewValue))
            {
                TweenIntNumbers(oldValue, diffWithNewValue);
            }
            else
            {
                TweenDoubleNumbers();
            }
        }

        private void TweenScaleNumbers()
        {
            // Scales to 1.25 over 0.25 s. Four yoyo loops go up, down, up, down and end at the
            // starting scale. This runs even when the diff is empty.
            Tween scaleTween = Value.transform.DOScale(1.25f, 0.25f)
                .SetLoops(4, LoopType.Yoyo)
                .SetDelay(LevelUpTweenDelay);
        }

        private void TweenDoubleNumbers()
        {
            // Both texts must parse as double here; for "3.3" and "0.5" endValue is 3.8.
            double endValue = double.Parse(Value.text) + double.Parse(LevelUpDiff.text);
            double currentValue = double.Parse(Value.text);

            // DOTween drives the local through the getter and setter, and each update writes it to
            // the text rounded to one decimal.
            Tween numbersTween = DOTween.To(() => currentValue, x => currentValue = x, endValue, LevelUpTweenDuration)
                .OnUpdate(() => SetValue(Value, currentValue))
                .SetDelay(LevelUpTweenDelay);
        }

        private void TweenIntNumbers(int oldValue, int diffWithNewValue)
        {
            int endValue = oldValue + diffWithNewValue;
            int currentValue = oldValue;

            // Integer tween, so the text steps through whole numbers only.
            Tween numbersTween = DOTween.To(() => currentValue, x => currentValue = x, endValue, LevelUpTweenDuration)
                .OnUpdate(() => SetValue(Value, currentValue))
                .SetDelay(LevelUpTweenDelay);
        }

        private void SetValue(Text valueText, int currentValue)
        {
            valueText.text = currentValue.ToString();
        }

        private void SetValue(Text valueText, double currentValue)
        {
            valueText.text = Math.Round(currentValue, 1).ToString();
        }
    }
}
