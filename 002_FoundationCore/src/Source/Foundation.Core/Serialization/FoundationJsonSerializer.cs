/*
 * Wraps Newtonsoft.Json with one settings object used by every call. Property names become camel
 * case, integer ExtendableEnum types are written as their number, and ordinary enums are written
 * as their names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Foundation.Core.Serialization
{
    public class FoundationJsonSerializer : IFoundationJsonSerializer
    {
        private readonly JsonSerializerSettings _defaultSettings;

        public FoundationJsonSerializer()
        {
            // Camel-casing applies to names on output, so a UserName property is written as
            // userName. Reading matches names case-insensitively by default.
            _defaultSettings = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            _defaultSettings.Converters.Add(new IntExtendableEnumConverter());
            _defaultSettings.Converters.Add(new StringEnumConverter());
        }

        /// <summary>
        /// Without a target type, the result is Json.NET's own object model, such as a JObject for
        /// a JSON object.
        /// </summary>
        public object DeserializeObject(string json)
        {
            return JsonConvert.DeserializeObject(json, _defaultSettings);
        }

        public object DeserializeObject(string json, System.Type type)
        {
            return JsonConvert.DeserializeObject(json, type, _defaultSettings);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _defaultSettings);
        }

        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None, _defaultSettings);
        }

        public string SerializeObjectIndented(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.Indented, _defaultSettings);
        }
    }
}
