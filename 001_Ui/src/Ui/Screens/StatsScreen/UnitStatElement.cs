/*
 * Base for one unit stat. Initialize stores the stats for the unit's level and the next level,
 * plus an upgradeable flag. Subclasses read these to produce a text value and an optional level
 * difference. CreateSecondary turns the localized title key and the text value into a
 * SecondaryStatElement row.
 */
using Assets.Scripts.Localization;
using System;
using UnityEngine;

namespace Ui.Screens.StatsScreen
{
    public abstract class UnitStatElement : MonoBehaviour
    {
        public string TitleKey;
        protected Catalogue.UnitLevelStatDefinition Unit;
        protected Catalogue.UnitLevelStatDefinition NextLevelUnit;
        protected bool Upgradeable;
        private const string EmptyLevelDiff = "";

        /// <summary>
        /// Must run before GetTextValue or CreateSecondary, because both read Unit.
        /// </summary>
        public void Initialize(Catalogue.UnitLevelStatDefinition unit, Catalogue.UnitLevelStatDefinition nextLevelUnit, bool upgradeable)
        {
            Unit = unit;
            NextLevelUnit = nextLevelUnit;
            Upgradeable = upgradeable;

        }

        public GameObject CreateSecondary()
        {
            string title = GetLocalizationManager().GetText(TitleKey);
            string value = GetTextValue();
            SecondaryStatElement statsElement = SecondaryStatElement.Create(value, title);
            return statsElement.gameObject;
        }

        protected ILocalizationManager GetLocalizationManager()
        {
            return ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager();
        }

        public abstract string GetTextValue();

        public virtual string GetTextValueDiff()
        {
            return string.Empty;
        }

        /// <summary>
        /// True only when an overriding diff returns something other than the empty string; the
        /// base diff always makes it false.
        /// </summary>
        public bool IsLeveleable()
        {
            return !string.Empty.Equals(GetTextValueDiff());
        }
    }
}
