using System;
using Newtonsoft.Json;

namespace BriveTec.Helpers
{
    /// <summary>
    /// JSON text of the requests sent to the services, of the preferences and of the JSON columns (store hours,
    /// device-state-log preferences).
    /// </summary>
    public static class JsonHelper
    {
        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static object Deserialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// A service that returns its JSON as a JSON string ("{\"Packets\":...}") gives back the JSON inside;
        /// any other text is returned as it is.
        /// </summary>
        public static string UnescapeJsonString(string json)
        {
            if (json == null)
                return null;
            string trimmed = json.Trim();
            if (trimmed.Length >= 2 && trimmed.StartsWith("\"") && trimmed.EndsWith("\""))
                return JsonConvert.DeserializeObject<string>(trimmed);
            return json;
        }
    }
}
