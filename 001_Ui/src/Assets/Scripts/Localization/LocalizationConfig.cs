using System;
using System.Collections.Generic;
using Domain.Model;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    /// <summary>
    /// The languages the game ships, read from one JSON text resource each, Localization/&lt;language&gt;
    /// (for example Localization/es), plus the fallback language and the fonts.
    /// </summary>
    [Serializable]
    public class LocalizationConfig
    {
        private const string Folder = "Localization/";

        public Language FallbackLanguage = Language.es;
        public Language[] Languages = {Language.es, Language.en};
        public FontsConfiguration FontsConfiguration = new FontsConfiguration();

        /// <summary>
        /// A language whose resource is missing is left out.
        /// </summary>
        public Dictionary<Language, TextAsset> GetLocalizations()
        {
            var localizations = new Dictionary<Language, TextAsset>();
            foreach (var language in Languages)
            {
                var textAsset = Resources.Load<TextAsset>(Folder + language);
                if (textAsset != null)
                {
                    localizations[language] = textAsset;
                }
            }
            return localizations;
        }
    }

    /// <summary>
    /// Fonts a label may switch to, found by name. Labels keep their own font unless dynamic fonts
    /// are enabled.
    /// </summary>
    [Serializable]
    public class FontsConfiguration
    {
        public bool DynamicFontsEnabled;
        public Font[] Fonts = new Font[0];
    }
}
