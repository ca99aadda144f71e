/*
 * Pairs a Language value with its localization key.
 */
using Domain.Model;

namespace Ui.Models
{
    public class LanguageModel
    {
        private const string LocalizationFormat = "TID_language_{0}";

        public readonly string LocalizationId;
        public readonly Language Language;

        public LanguageModel(string localizationId, Language language)
        {
            LocalizationId = localizationId;
            Language = language;
        }

        public static LanguageModel From(Language language)
        {
            // string.Format renders the enum member name, so a member named Spanish would give
            // "TID_language_Spanish".
            return new LanguageModel(string.Format(LocalizationFormat, language), language);
        }
    }
}
