/*
 * Shows the Radius of the unit's first effect (index 0) as a pill stat, converted with ToInt.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class EffectRadiusStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<Radius>(0).Value.ToInt();
        }
    }
}
