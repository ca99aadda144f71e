/*
 * Shows the unit's Transport attribute as localized text; TransportToKey maps Ground and Flying to
 * their text keys.
 */
using System;
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;
using System.Collections.Generic;
using System.Linq;

namespace Ui.Screens.StatsScreen.Secondary
{
    public class TransportStatElement : UnitStatElement
    {
        public override string GetTextValue()
        {
            var transport = Unit.FindAttribute<Transport>().Value;
            var key = TransportToKey.GetKey(transport);
            return GetLocalizationManager().GetText(key);
        }
    }

    internal class TransportToKey
    {
        private static readonly Dictionary<UnitTransportType, string> TransportToKeys =
            new Dictionary<UnitTransportType, string>
            {
                {UnitTransportType.Ground, "TID_cham_transport_type_ground"},
                {UnitTransportType.Flying, "TID_cham_transport_type_air"}
            };

        public static string GetKey(UnitTransportType transport)
        {
            // Only Ground and Flying are mapped; any other value falls back to the Ground key
            // through DefaultIfEmpty, and Single never sees more than one item because dictionary
            // keys are unique.
            return TransportToKeys
                .Where(entry => entry.Key.Equals(transport))
                .Select(entry => entry.Value)
                .DefaultIfEmpty(TransportToKeys[UnitTransportType.Ground])
                .Single();
        }
    }
}
