/*
 * Gives the pill bar the Damage value of the weapon attribute at index 1.
 */
using Catalogue;
using Garvotor.Catalogue;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class RangeDamageStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindWeaponAttribute<Damage>(1).Value;
        }
    }
}
