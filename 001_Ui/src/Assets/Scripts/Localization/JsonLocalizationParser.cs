using System.Collections.Generic;
using Newtonsoft.Json;

namespace Assets.Scripts.Localization
{
    /// <summary>
    /// Reads a flat JSON object of key to text. When merging, the parsed texts win over the given
    /// ones.
    /// </summary>
    public class JsonLocalizationParser : ILocalizationParser
    {
        public Dictionary<string, string> Parse(string data)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(data) ?? new Dictionary<string, string>();
        }

        public Dictionary<string, string> Parse(string data, Dictionary<string, string> merge)
        {
            var result = new Dictionary<string, string>(merge);
            foreach (var entry in Parse(data))
            {
                result[entry.Key] = entry.Value;
            }
            return result;
        }
    }
}
