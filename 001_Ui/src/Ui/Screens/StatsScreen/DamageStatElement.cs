/*
 * Shows the Damage of the unit's first weapon (index 0) as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class DamageStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindWeaponAttribute<Damage>(0).Value;
        }
    }
}
