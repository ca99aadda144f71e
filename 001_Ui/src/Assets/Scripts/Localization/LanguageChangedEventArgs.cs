/*
 * Carries the language before and after a switch; LocalizationManager raises LanguageChanged with
 * it only when the language really changes.
 */
using System;
using Domain.Model;

namespace Assets.Scripts.Localization
{
    public class LanguageChangedEventArgs : EventArgs
    {
        public readonly Language PreviousLanguage;
        public readonly Language Language;

        public LanguageChangedEventArgs(Language previousLanguage, Language language)
        {
            PreviousLanguage = previousLanguage;
            Language = language;
        }
    }
}
