/*
 * Shows the first weapon's attack time as cooldown plus windup, rounded to one decimal and
 * followed by two apostrophes; for example, 1.0 and 0.5 give "1.5 ''".
 */
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class CooldownStatElement : UnitStatElement
    {
        public override string GetTextValue()
        {
            AttackTiming timing = Unit.FindWeaponAttribute<AttackTiming>(0);
            return System.Math.Round((timing.Cooldown + timing.Windup).ToFloat(), 1) + " ''";
        }
    }
}
