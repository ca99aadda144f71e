/*
 * Shows the unit's own Damage attribute, not a weapon or effect one, as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class ItemDamageStatElement : PillsStatElement
    {
        public int EffectIndex;

        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Damage>().Value;
        }
    }
}
