/*
 * Primary stat for units whose first effect spawns another unit. It renders a SpawnerItem that
 * names the spawned champion and shows its level. Its diff is the level the spawned unit gains at
 * the next unit level.
 */
using UnityEngine;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class SpawnerStatElement : PrimaryStatElement
    {
        private const string LevelNumerKey = "TID_lvl_number";
        /// <summary>
        /// The placeholder takes the spawned unit's code, which forms the text key for that
        /// champion's name.
        /// </summary>
        private const string ChampionNameKey = "TID_cham_name_{0}";

        public override GameObject CreatePrimary()
        {
            string title = GetLocalizationManager().GetText(TitleKey);
            var spawnUnit = FindSpawnAttribute(Unit);
            string cardName = GetLocalizationManager().GetText(string.Format(ChampionNameKey, spawnUnit.Code));
            SpawnerItem statElement = SpawnerItem.Create(title, cardName, spawnUnit.Level.ToString(), StatIcon, null);
            return statElement.gameObject;
        }

        private SpawnUnit FindSpawnAttribute(Catalogue.UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<SpawnUnit>(0);
        }

        public override string GetTextValue()
        {
            var level = FindSpawnAttribute(Unit).Level;
            return GetLocalizationManager().GetText(LevelNumerKey, new object[] { level });
        }

        public override string GetTextValueDiff()
        {
            // With upgradeable false, the base empty diff is returned and IsLeveleable is false.
            if (!Upgradeable)
            {
                return base.GetTextValueDiff();
            }

            var elementLevel = FindSpawnAttribute(Unit).Level;
            var nextLevelLevel = FindSpawnAttribute(NextLevelUnit).Level;
            var levelsDifference = nextLevelLevel - elementLevel;

            // A spawn level of 3 now and 5 next gives "2"; no gain gives an empty string, which
            // makes IsLeveleable return false.
            return levelsDifference > 0 ? levelsDifference.ToString() : string.Empty;
        }
    }
}
