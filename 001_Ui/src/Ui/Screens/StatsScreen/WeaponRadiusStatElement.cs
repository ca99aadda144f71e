/*
 * Shows the Radius attribute of the unit's first weapon, index 0, as an integer pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class WeaponRadiusStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindWeaponAttribute<Radius>(0).Value.ToInt();
        }
    }
}
