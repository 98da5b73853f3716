/*
 * Defines the HTTP helper: four verbs, each returning an HttpResponse, with an optional token
 * header and a content type that defaults to application/json; POST and PUT also take a JSON body
 * string.
 */
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Manager
{
    public interface IHttpManager
    {
        Task<HttpResponse> Delete(string url, string authToken = null, string contentType = "application/json");

        Task<HttpResponse> Get(string url, string authToken = null, string contentType = "application/json");

        Task<HttpResponse> Post(string url, string argsAsJson, string authToken = null,
            string contentType = "application/json");

        Task<HttpResponse> Put(string url, string argsAsJson, string authToken = null,
            string contentType = "application/json");
    }
}
