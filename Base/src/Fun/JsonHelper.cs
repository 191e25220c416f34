/*
 * Thin wrappers over Json.NET that deserialize a JSON string either into a given type or into a
 * string-keyed dictionary whose nested objects and arrays stay as Json.NET tokens.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Base.Fun
{
    /// <summary>
    /// JSON转换
    /// </summary>
    public class JsonHelper
    {
        public static T ParseFormJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static Dictionary<string, object> JsonToDictionary(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
        }
    }
}
