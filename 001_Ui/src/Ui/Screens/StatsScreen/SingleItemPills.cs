/*
 * Builds one primary stat row from the UnitStatsItem prefab with a title, a formatted value, an
 * icon on a tinted background, an optional level-up difference and a row of bars. Create fills the
 * text and images first. FillPills then gets a step count from the value, maximum and minimum,
 * using a scale of StepsCount. It shows that many leading bars, hides the rest and tints every bar
 * with the stat colour.
 */
using Ui.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.StatsScreen
{
    public class SingleItemPills : MonoBehaviour
    {
        private const string PrefabPath = "UI/Screens/UnitStatsItem";
        private const int StepsCount = 6;

        public Text StatText;
        public Text Value;
        public Color color;
        public GameObject BarsOnHolder;
        public Image Image;
        public Text LevelUpDiff;
        public Image IconBackground;

        public static SingleItemPills Create(int value, int maxValue, int minValue, string textValue, string levelUpDiff,
            string title, Color color, Sprite icon)
        {
            SingleItemPills reference = Resources.Load<SingleItemPills>(PrefabPath);
            SingleItemPills element = Instantiate(reference);
            element.StatText.text = title;
            element.Value.text = textValue;
            element.Image.sprite = icon;
            element.IconBackground.color = color;

            // A null or empty diff leaves LevelUpDiff as the prefab set it; otherwise a diff of
            // "3" reads "+3".
            if (!string.IsNullOrEmpty(levelUpDiff))
            {
                element.LevelUpDiff.text = "+" + levelUpDiff;
            }

            FillPills(value, maxValue, minValue, color, element);
            return element;
        }

        private static void FillPills(int value, int maxValue, int minValue, Color color, SingleItemPills element)
        {
            int steps = StepsValueCalculator.Execute(value, maxValue, StepsCount, minValue);
            var bars = element.BarsOnHolder.GetComponentsInChildren<Image>();
            for (var i = 0; i < bars.Length; i++)
            {
                var barImage = bars[i];
                // Bars light up in child order: with steps = 3, bars 0 to 2 are active and every
                // later bar is hidden, though it still gets the colour.
                var isBarActivated = i + 1 <= steps;
                barImage.gameObject.SetActive(isBarActivated);
                barImage.color = color;
            }
        }

    }
}
