/*
 * Base for stats drawn as pill bars. Subclasses only supply GetValue for a unit definition. This
 * class reads it for Unit and NextLevelUnit to build the pill widget, the value text and the
 * level-up diff.
 */
using Catalogue;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public abstract class PillsStatElement : PrimaryStatElement
    {
        /// <summary>
        /// The range passed to SingleItemPills along with the value.
        /// </summary>
        public int MaxValue;
        public int MinValue;

        public abstract int GetValue(UnitLevelStatDefinition unit);

        public override GameObject CreatePrimary()
        {
            string title = GetLocalizationManager().GetText(TitleKey, 256);
            int value = GetValue(Unit);
            SingleItemPills singleItemPills = SingleItemPills.Create(value,
                MaxValue, MinValue, GetTextValue(), GetTextValueDiff(), title, Color, StatIcon);
            return singleItemPills.gameObject;
        }

        public override string GetTextValue()
        {
            return GetValue(Unit).ToString();
        }

        public override string GetTextValueDiff()
        {
            if (!Upgradeable)
                return base.GetTextValueDiff();

            // For example, 120 now and 132 at the next level shows "12"; an equal or lower next
            // value shows nothing.
            var diff = GetValue(NextLevelUnit) - GetValue(Unit);
            return diff > 0 ? diff.ToString() : string.Empty;
        }
    }
}
