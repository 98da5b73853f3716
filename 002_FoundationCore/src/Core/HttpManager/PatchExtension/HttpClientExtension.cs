/*
 * Adds a PatchAsync extension to HttpClient that sends the content with the PATCH method and the
 * given cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.HttpManager.PatchExtension
{
    public static class HttpClientExtension
    {
        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient httpClient, string requestUri, HttpContent httpContent, CancellationToken cancellationToken)
        {
            // The method is built from its name rather than from a static HttpMethod member.
            var httpRequestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri)
            {
                Content = httpContent
            };

            return await httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }
    }
}
