/*
 * Holds an HTTP status code and an optional response body; the status-only constructor leaves the
 * body null, so readers must handle a missing body.
 */
using System.Net;

namespace Foundation.Core.BusinessLayer.Http
{
    public class HttpResponse
    {
        public HttpStatusCode HttpStatusCode { get; set; }

        public string HttpResponseBody { get; set; }

        public HttpResponse(HttpStatusCode statusCode, string responseBody)
        {
            HttpStatusCode = statusCode;
            HttpResponseBody = responseBody;
        }

        public HttpResponse(HttpStatusCode statusCode)
        {
            HttpStatusCode = statusCode;
        }
    }
}
