/*
 * Holds the text table of the current language and resolves keys against it. The table is built by
 * parsing the fallback language's JSON and laying the current language's JSON over it. Lookup
 * returns the key itself when it is missing. Resolve then fills {...} slots pass after pass
 * through Fill, which takes either dictionary values or other keys' texts. Setting CurrentLanguage
 * rebuilds the whole table before raising LanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Domain.Model;
using Garvotor.Logger;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    /// <summary>
    /// Texts of the current language, with the fallback language's texts under them for keys the
    /// current one lacks. A missing key reads as the key itself. A text may hold {name} slots,
    /// filled from a dictionary, {0}-style slots, filled from parameters, and {TID_...} slots,
    /// filled with that key's text, nested up to the iteration limit. Templates such as "{key}"
    /// with key = "TID_x" show the text of TID_x.
    /// </summary>
    public class LocalizationManager : ILocalizationManager
    {
        /// <summary>
        /// Matches only innermost slots, braces with no braces inside: in "{a{b}}" only "{b}"
        /// matches, so outer slots are filled on later passes.
        /// </summary>
        private static readonly Regex Slot = new Regex(@"\{([^{}]+)\}");

        private readonly Dictionary<Language, TextAsset> _localizations;
        private readonly Language _fallbackLanguage;
        private readonly FontsConfiguration _fontsConfiguration;
        private readonly ILocalizationParser _parser = new JsonLocalizationParser();
        /// <summary>
        /// Replaced as a whole on a language switch; it is never edited in place.
        /// </summary>
        private Dictionary<string, string> _texts;
        private Language _currentLanguage;

        public event EventHandler<LanguageChangedEventArgs> LanguageChanged;

        public LocalizationManager(Dictionary<Language, TextAsset> localizations, Language fallbackLanguage,
            FontsConfiguration fontsConfiguration)
        {
            _localizations = localizations;
            _fallbackLanguage = fallbackLanguage;
            _fontsConfiguration = fontsConfiguration;
            // Starts on the fallback language, so a table exists before any switch.
            _currentLanguage = fallbackLanguage;
            _texts = LoadTexts(fallbackLanguage);
        }

        public Language CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                // Setting the same language does nothing and raises no event.
                if (value == _currentLanguage) return;
                var previous = _currentLanguage;
                _currentLanguage = value;
                // The table is swapped before the event, so handlers read the new texts.
                _texts = LoadTexts(value);
                if (LanguageChanged != null) LanguageChanged(this, new LanguageChangedEventArgs(previous, value));
            }
        }

        public bool DynamicFontsEnabled
        {
            // Without a fonts configuration, dynamic fonts count as off.
            get { return _fontsConfiguration != null && _fontsConfiguration.DynamicFontsEnabled; }
        }

        public string GetText(string key, int iterationLimit = 256)
        {
            // With no values, only slots that name existing keys are filled; all other slots stay
            // as written.
            return Resolve(Lookup(key), null, iterationLimit);
        }

        /// <summary>
        /// Key slots are resolved first, then {0}-style indices are filled in one pass: "Won {0}"
        /// with 5 gives "Won 5". Passing a single int binds to the iterationLimit overload instead.
        /// </summary>
        public string GetText(string key, params object[] lastReplaceParams)
        {
            var text = GetText(key, 256);
            if (lastReplaceParams == null || lastReplaceParams.Length == 0) return text;
            return Slot.Replace(text, match =>
            {
                int index;
                // A non-numeric or out-of-range name, such as {3} with two params, leaves the slot
                // as written.
                return int.TryParse(match.Groups[1].Value, out index) && index >= 0 && index < lastReplaceParams.Length
                    ? Convert.ToString(lastReplaceParams[index])
                    : match.Value;
            });
        }

        public string GetText(string key, Dictionary<string, object> replaceObj, int iterationLimit = 256)
        {
            return Resolve(Lookup(key), replaceObj, iterationLimit);
        }

        public UnityEngine.Object GetFont(string labelInfoFontId)
        {
            // First configured font with exactly that name; null when there is none or no
            // configuration.
            return _fontsConfiguration == null ? null : _fontsConfiguration.Fonts.FirstOrDefault(font => font != null && font.name == labelInfoFontId);
        }

        public string GetDefaultFontId(Font labelFont)
        {
            return labelFont.name;
        }

        public bool IsDynamicText(string labelText)
        {
            // Any {...} slot makes a text dynamic; null never is.
            return labelText != null && Slot.IsMatch(labelText);
        }

        public Language[] GetAvailableLanguages()
        {
            // The languages in the dictionary given at construction.
            return _localizations.Keys.ToArray();
        }

        public Language GetFallbackLanguage()
        {
            return _fallbackLanguage;
        }

        private string Lookup(string key)
        {
            string text;
            if (key != null && _texts.TryGetValue(key, out text)) return text;
            DLog.WarningFormat("Missing localization for key {0} in {1}", key, _currentLanguage);
            // A null key gives an empty string; a missing key is logged and shows as the key
            // itself.
            return key ?? string.Empty;
        }

        /// <summary>
        /// Fills the slots pass after pass, up to the limit, as filled texts may hold slots too. A
        /// value that is itself a key is replaced by that key's text.
        /// </summary>
        private string Resolve(string text, Dictionary<string, object> values, int iterationLimit)
        {
            // Each pass fills every slot present; a limit of 0 returns the text untouched.
            for (var i = 0; i < iterationLimit; i++)
            {
                var replaced = Slot.Replace(text, match => Fill(match, values));
                // Stops as soon as a pass changes nothing, for example when only unknown slots
                // remain.
                if (replaced == text) break;
                text = replaced;
            }
            return text;
        }

        private string Fill(Match slot, Dictionary<string, object> values)
        {
            var name = slot.Groups[1].Value;
            object value;
            string text;
            // A dictionary value wins over a key of the same name: with count = 3 and no key "3",
            // {count} becomes "3".
            if (values != null && values.TryGetValue(name, out value))
            {
                var valueText = Convert.ToString(value);
                return _texts.TryGetValue(valueText, out text) ? text : valueText;
            }
            // A name that is neither a value nor a key stays as the slot, so it causes no change
            // on later passes.
            return _texts.TryGetValue(name, out text) ? text : slot.Value;
        }

        private Dictionary<string, string> LoadTexts(Language language)
        {
            // Fallback texts are parsed on every load, so keys the current language lacks still
            // resolve.
            var texts = Parse(_fallbackLanguage, new Dictionary<string, string>());
            // The current language's texts overwrite fallback texts key by key.
            return language == _fallbackLanguage ? texts : Parse(language, texts);
        }

        private Dictionary<string, string> Parse(Language language, Dictionary<string, string> merge)
        {
            TextAsset textAsset;
            // A language with no entry, or with a null asset, keeps the merged table as it is.
            return _localizations.TryGetValue(language, out textAsset) && textAsset != null
                ? _parser.Parse(textAsset.text, merge)
                : merge;
        }
    }
}
