/*
 * Reads and writes ExtendableEnum<int> subclasses as their integer Value. Writing emits the bare
 * number, and reading matches a number, or an object's Value property, against the target type's
 * defined values.
 */
using System;
using System.Linq;
using Foundation.Core.DataType;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Foundation.Core.Serialization
{
    public class IntExtendableEnumConverter : JsonConverter
    {
        public override bool CanWrite
        {
            get { return true; }
        }
        
        public override bool CanConvert(Type objectType)
        {
            // IsSubclassOf excludes ExtendableEnum<int> itself, so only derived types use this
            // converter.
            return objectType.IsSubclassOf(typeof (ExtendableEnum<int>));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // WriteJson writes the plain value; an object holding "Value" is read too.
            var token = JToken.Load(reader);
            // For a JSON object, TryGetValue overwrites type and sets it to null when there is no
            // Value property. Strings and other tokens leave it null.
            JToken type = token.Type == JTokenType.Integer ? token : null;
            (token as JObject)?.TryGetValue("Value", out type);

            if (type != null)
            {
                // Both 3 and {"Value":3} return the defined value whose Value is 3. A number with
                // no defined match gives null through FirstOrDefault.
                var enumValue = ExtendableEnum<int>.DefinedValuesOf(objectType).FirstOrDefault(v => v.Value == type.Value<int>());
                return enumValue;
            }

            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var objValue = value as ExtendableEnum<int>;
            writer.WriteValue(objValue.Value);
        }
    }
}
