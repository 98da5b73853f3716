using System;

namespace Foundation.Core.Serialization
{
    /// <summary>
    /// Defines the methods required for serializing and deserializing JSON in the framework.
    /// </summary>
    public interface IFoundationJsonSerializer
    {
        /// <summary>
        /// Deserializes the given JSON to an instance of the given type using the settings defined in the framework.
        /// </summary>
        /// <typeparam name="T">The type to deserialize to.</typeparam>
        /// <param name="json">The JSON string to deserialize.</param>
        /// <returns>The deserialized instance of the given type.</returns>
        T Deserialize<T>(string json);

        /// <summary>
        /// Deserializes the given JSON to an object using the settings defined in the framework.
        /// </summary>
        /// <param name="json">The JSON string to deserialize.</param>
        /// <returns>The deserialized object.</returns>
        object DeserializeObject(string json);

        /// <summary>
        /// Serializes the given object to JSON using the settings defined in the framework.
        /// </summary>
        /// <param name="value">The object instance to serialize.</param>
        /// <returns>A JSON string representing the given object.</returns>
        string SerializeObject(object value);

        /// <summary>
        /// Serializes like SerializeObject, but the JSON is indented so people can read it.
        /// </summary>
        string SerializeObjectIndented(object value);
        /// <summary>
        /// This overload takes the target Type at runtime, for callers that hold a Type instead of
        /// a generic argument.
        /// </summary>
        object DeserializeObject(string json, Type type);
    }
}
