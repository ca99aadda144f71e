/*
 * Maps three-letter category codes to their full display names.
 */
using System.Collections.Generic;

namespace Ui.Screens.Battle
{
    public class CategoryUtils
    {
        private static readonly Dictionary<string, string> _nameMap = new Dictionary<string, string>
        {
            {"GEO", "GEOGRAFIA"},
            {"SCI", "CIENCIA"},
            {"ENT", "ENTRETENIMIENTO"},
            {"ART", "ARTE"},
            {"SPO", "DEPORTE"},
            {"HIS", "HISTORIA"}
        };

        public static string CategoryNameFrom(string shortName)
        {
            // The indexer throws KeyNotFoundException for any code not among the six keys, e.g.
            // "geo", since the lookup is case-sensitive.
            return _nameMap[shortName];
        }
    }
}
