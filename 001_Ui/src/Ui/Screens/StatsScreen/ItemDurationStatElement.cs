/*
 * Shows an item's Duration in seconds with one decimal. It works on the fixed-point value instead
 * of the integer from GetValue, so fractions are kept. Pill text carries a seconds suffix, while
 * the level-up texts are plain numbers that LevelUpStatItem can parse and animate.
 */
using System;
using Catalogue;
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Ui.Screens.StatsScreen
{
    public class ItemDurationStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Duration>().Value.ToInt();
        }

        public override string GetTextValue()
        {
            return FormatValueWithSeconds(CurrentValue());
        }

        public override string GetTextValueDiff()
        {
            if (!Upgradeable)
                return base.GetTextValueDiff();

            var diff = StatValueDiff();
            // Only a rise is shown: 3.0 to 3.5 gives "0.5 ''", and no change or a drop gives an
            // empty string.
            return diff.ToFloat() > 0 ? FormatValueWithSeconds(diff) : string.Empty;
        }

        public override string GetLevelUpTextValue()
        {
            return Round(CurrentValue()).ToString();
        }

        public override string GetLevelUpTextValueDiff()
        {
            return Round(StatValueDiff()).ToString();
        }

        private fint CurrentValue()
        {
            return Unit.FindAttribute<Duration>().Value;
        }

        private fint StatValueDiff()
        {
            return NextValue() - CurrentValue();
        }

        private fint NextValue()
        {
            return NextLevelUnit.FindAttribute<Duration>().Value;
        }

        /// <summary>
        /// Rounds to one decimal and appends the suffix, so 3.27 becomes "3.3 ''".
        /// </summary>
        private static string FormatValueWithSeconds(fint value)
        {
            return Round(value) + " ''";
        }

        private static double Round(fint value)
        {
            return Math.Round(value.ToFloat(), 1);
        }
    }
}
