/*
 * Shows the first weapon's AffectedTargets value as plain text in a unit stat row.
 */
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class AffectedTargetsStatElement : UnitStatElement
    {
        public override string GetTextValue()
        {
            return Unit.FindWeaponAttribute<AffectedTargets>(0).Value.ToString();
        }
    }
}
