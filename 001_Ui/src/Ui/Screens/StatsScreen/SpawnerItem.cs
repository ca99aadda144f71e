/*
 * Builds the special row for a spawner stat by instantiating the UnitStatsSpecialItem prefab and
 * filling its title, card name, level text and icon image. The new item has no parent until the
 * caller places it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.StatsScreen
{
    public class SpawnerItem : MonoBehaviour
    {
        private const string PrefabPath = "UI/Screens/UnitStatsSpecialItem";

        public Text StatText;
        public Text Level;
        public Text CardName;
        public Image Image;
        public Image SpawnedCard;

        public static SpawnerItem Create(string title, string cardName, string level, Sprite icon, Sprite card)
        {
            SpawnerItem reference = Resources.Load<SpawnerItem>(PrefabPath);
            SpawnerItem item = Instantiate(reference);
            item.StatText.text = title;
            item.CardName.text = cardName;
            item.Level.text = level;
            item.Image.sprite = icon;
            return item;
        }
    }
}
