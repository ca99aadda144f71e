/*
 * Turns a unit's Velocity attribute into a pill stat value and a localized speed label chosen by
 * fixed speed bounds.
 */
using Catalogue;
using Garvotor.Catalogue;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Ui.Screens.StatsScreen
{
    public class VelocityStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            return unit.FindAttribute<Velocity>().Value.ToInt();
        }

        public override string GetTextValue()
        {
            var value = GetValue(Unit);
            var velocityKey = VelocityToKeys.GetKey(value);
            var textValue = GetLocalizationManager().GetText(velocityKey);
            return textValue;
        }
    }

    internal class VelocityToKeys
    {
        /// <summary>
        /// The bounds must stay in ascending order, because GetKey takes the first bound that the
        /// velocity does not exceed.
        /// </summary>
        private static readonly List<Tuple<int, string>> RangesToKeys = new List<Tuple<int, string>> {
            new Tuple<int, string>(25, "TID_cham_speed_slow"),
            new Tuple<int, string>(30, "TID_cham_speed_fast"),
            new Tuple<int, string>(35, "TID_cham_speed_veryfast"),
        };

        public static string GetKey(int velocity)
        {
            // Examples: velocity 20 gives the slow key, 28 and 30 give the fast key, and 40
            // exceeds every bound, so DefaultIfEmpty falls back to the last key, very fast.
            return RangesToKeys
                .Where(tuple => velocity <= tuple.Item1)
                .DefaultIfEmpty(RangesToKeys[RangesToKeys.Count - 1])
                .Select(tuple => tuple.Item2)
                .First();
        }
    }
}
