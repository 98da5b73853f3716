/*
 * Extends HttpClient with PatchAsync, which wraps the given content in a PATCH request and sends
 * it with the caller's cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    /// Extension to support Http Patch
    /// </summary>
    public static class HttpClientExtension
    {
        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient httpClient, string requestUri, HttpContent httpContent, CancellationToken cancellationToken)
        {
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
                {
                    Content = httpContent
                };
            // Non-success status codes come back as a normal response, not as an exception.
            return await httpClient.SendAsync(request, cancellationToken);
        }
    }
}
