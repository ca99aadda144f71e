/*
 * Builds a title-and-value row for a secondary stat by instantiating the UnitStatsItemList prefab
 * from Resources and filling its two Text fields. Instantiate gets no parent, so the caller must
 * place the returned row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.StatsScreen
{
    public class SecondaryStatElement : MonoBehaviour
    {
        private const string PrefabPath = "UI/Screens/UnitStatsItemList";

        public Text StatText;
        public Text Value;

        public static SecondaryStatElement Create(string value, string title)
        {
            SecondaryStatElement reference = Resources.Load<SecondaryStatElement>(PrefabPath);
            SecondaryStatElement statElement = Instantiate(reference);
            statElement.StatText.text = title;
            statElement.Value.text = value;
            return statElement;
        }
    }
}
