/*
 * Shows the FreezeDuration of the effect picked by the per-instance EffectIndex, converted with
 * ToInt, as a pill stat.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class FreezeDurationStatElement : PillsStatElement
    {
        public int EffectIndex;

        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<FreezeDuration>(EffectIndex).Value.ToInt();
        }
    }
}
