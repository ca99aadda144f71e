/*
 * Pill stat that counts the Charges of the unit's first effect. IsPowerUp returning true gives it
 * a detail button, which opens PowerUpDetailScreen with the title, description and prefab fields
 * below.
 */
using Catalogue;
using Garvotor.Catalogue;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class PowerUpsStatElement : PillsStatElement
    {
        public string PowerUpDetailTitle;
        public string PowerUpDetailDescription;
        public GameObject PowerUpDetailPrefab;

        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<Charges>(0).Value;
        }

        public override bool IsPowerUp()
        {
            return true;
        }
    }
}
