using System.Net;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// A custom HTTP response holding a status code and an optional response body.
    /// </summary>
    public class HttpResponse
    {
        public HttpResponse(HttpStatusCode statusCode, string responseBody)
        {
            HttpStatusCode = statusCode;
            HttpResponseBody = responseBody;
        }

        /// <summary>
        /// With this constructor, HttpResponseBody stays null.
        /// </summary>
        public HttpResponse(HttpStatusCode statusCode)
        {
            HttpStatusCode = statusCode;
        }

        public HttpStatusCode HttpStatusCode { get; set; }
        public string HttpResponseBody { get; set; }
    }
}
