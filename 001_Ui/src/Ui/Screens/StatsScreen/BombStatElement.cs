/*
 * Shows a unit's Duration attribute as a pill stat, converted from its fixed-point value with
 * ToInt.
 */
using Catalogue;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class BombStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Duration>().Value.ToInt();
        }
    }
}
