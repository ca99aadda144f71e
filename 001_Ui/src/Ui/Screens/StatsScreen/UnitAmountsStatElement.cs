/*
 * Shows the unit's Quantity attribute value as plain text.
 */
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class UnitAmountsStatElement : UnitStatElement
    {
        public override string GetTextValue()
        {
            return Unit.FindAttribute<Quantity>().Value.ToString();
        }
    }
}
