/*
 * Contract of the localization service. It looks up texts by key, optionally with replacement
 * values, and has an iteration limit that defaults to 256. It also resolves fonts, reports the
 * available, fallback and current languages, and raises LanguageChanged.
 */
using System.Collections.Generic;
using Domain.Model;
using UnityEngine;

namespace Assets.Scripts.Localization {
    using System;

    public interface ILocalizationManager {
        string GetText(string key, int iterationLimit = 256);

        string GetText(string key, params object[] lastReplaceParams);

        string GetText(string key, Dictionary<string, object> replaceObj, int iterationLimit = 256);

        UnityEngine.Object GetFont(string labelInfoFontId);

        string GetDefaultFontId(Font labelFont);

        bool IsDynamicText(string labelText);

        Language[] GetAvailableLanguages();

        Language GetFallbackLanguage();

        Language CurrentLanguage { get; set; }
        
        bool DynamicFontsEnabled { get; }

        event EventHandler<LanguageChangedEventArgs> LanguageChanged;
    }
}
