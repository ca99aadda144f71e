/*
 * Shows the Damage attribute of the unit's first effect (index 0) as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class DeathDamageStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<Damage>(0).Value;
        }
    }
}
