/*
 * Gives the pill bar the Damage value of the first effect attribute instead of a weapon attribute.
 */
using Catalogue;
using Garvotor.Catalogue;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public class SibelDamageStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindEffectAttribute<Damage>(0).Value;
        }
    }
}
