/*
 * Turns objects into JSON text and back with Newtonsoft.Json. Both directions go through private
 * helpers that log any exception and return a fallback value, so no serialization error ever
 * reaches the caller. The async methods run the same synchronous work on a Task.Factory.StartNew
 * task.
 */
namespace Foundation.Core.BusinessLayer.Manager.HttpManager
{
    using System;
    using System.Threading.Tasks;
    using Foundation.Core.BusinessLayer.Logger;
    using Newtonsoft.Json;
    

    public class SerializationService : ISerializationService
    {
        public Task<T> DeserializeJsonStringAsync<T>(string jsonString)
        {
            // The task completes with default(T) on failure and does not fault. Callers therefore
            // cannot tell a parse failure from JSON that holds the literal null.
            return Task.Factory.StartNew(() => this.Deserialize<T>(jsonString));
        }

        public T DeserializeJsonString<T>(string jsonString)
        {
            return this.Deserialize<T>(jsonString);
        }

        public string SerializeJsonString(object modelObject, bool useCustomConverter = false)
        {
            if (useCustomConverter)
            {
                throw new NotImplementedException();
            }

            return Serialize(modelObject);
        }

        public Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false)
        {
            if (useCustomConverter)
            {
                throw new NotImplementedException();
            }

            return Task.Factory.StartNew(() => Serialize(modelObject));
        }

        /// <summary>
        /// Any exception thrown by JsonConvert is logged and turned into default(T). This is null
        /// for reference types and, for example, 0 for an int.
        /// </summary>
        private T Deserialize<T>(string jsonString)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Returns null after logging when serialization throws. An object that cannot be
        /// serialized therefore yields null, never a partial string.
        /// </summary>
        private string Serialize(object modelObject)
        {
            try
            {
                return JsonConvert.SerializeObject(modelObject);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return null;
            }
        }
    }
}
