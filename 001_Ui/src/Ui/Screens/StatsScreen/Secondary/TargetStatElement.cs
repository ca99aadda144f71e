/*
 * Shows the first weapon's Target type as localized text: TargetToKey turns the enum into a text
 * key, and the localization manager resolves that key.
 */
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ui.Screens.StatsScreen.Secondary
{
    public class TargetStatElement : UnitStatElement
    {
        public override string GetTextValue()
        {
            var targetValue = Unit.FindWeaponAttribute<Target>(0).Value;
            var key = TargetToKey.GetKey(targetValue);
            return GetLocalizationManager().GetText(key);
        }
    }

    internal class TargetToKey
    {
        private static readonly Dictionary<UnitTargetType, string> TargetToKeys =
            new Dictionary<UnitTargetType, string>
            {
                    { UnitTargetType.Ground, "TID_cham_target_ground" },
                    { UnitTargetType.Flying, "TID_cham_target_air" },
                    { UnitTargetType.Both, "TID_cham_target_both" }
            };

        public static string GetKey(UnitTargetType transport)
        {
            // Keys are unique, so Where finds at most one entry; an unmapped target type gets the
            // Ground key through DefaultIfEmpty, so Single always receives exactly one element.
            return TargetToKeys
                .Where(entry => entry.Key.Equals(transport))
                .Select(entry => entry.Value)
                .DefaultIfEmpty(TargetToKeys[UnitTargetType.Ground])
                .Single();
        }
    }
}
