/*
 * Maps a CATEGORIES response to a Categories attribute by splitting the "value" entry on commas,
 * trimming each piece and dropping the empty ones.
 */
using System.Linq;
using Assets.Scripts.Utils;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class CategoriesMappingFunction : IAttributeMappingFunction
    {
        private const string Value = "value";

        public string GetAttributeName()
        {
            return "CATEGORIES";
        }

        public IAttribute Map(AttributeResponse input)
        {
            // For "fire, ice,," the split gives "fire", " ice", "", "", and trimming and filtering
            // leave [fire, ice].
            var categories = input.values[Value].Split(',')
                .Select(category => category.Trim())
                .Where(category => !category.IsNullOrEmpty())
                .ToList();
            return new Categories(categories);
        }
    }
}
