/*
 * Shows the unit's own Radius attribute, converted with ToInt, as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class ItemRadiusStatElement : PillsStatElement
    {
        public int EffectIndex;

        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Radius>().Value.ToInt();
        }
    }
}
