using Newtonsoft.Json;

namespace Garvotor.Json
{
    /// <summary>
    /// JSON text to and from objects; public fields keep their names as keys.
    /// </summary>
    public static class JsonUtils
    {
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
