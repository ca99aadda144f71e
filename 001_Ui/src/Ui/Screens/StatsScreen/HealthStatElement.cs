/*
 * Shows the value of the unit's Health attribute as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class HealthStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Health>().Value;
        }
    }
}
