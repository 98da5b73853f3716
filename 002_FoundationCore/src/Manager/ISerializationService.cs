/*
 * JSON conversion in both directions, each in a plain and a Task-based form; serializing can use a
 * custom converter, which is off by default.
 */
using Foundation.Core.BusinessLayer.Configuration;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Manager
{
    public interface ISerializationService
    {
        Task<T> DeserializeJsonStringAsync<T>(string jsonString);

        T DeserializeJsonString<T>(string jsonString);

        Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false);

        string SerializeJsonString(object modelObject, bool useCustomConverter = false);
    }
}
