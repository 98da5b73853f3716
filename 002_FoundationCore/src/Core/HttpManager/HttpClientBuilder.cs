using System.Net.Http;
using System.Net.Http.Headers;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Fluent builder. Each With method stores a value and returns the same builder, so calls chain
    /// and the last call for a setting wins.
    /// </summary>
    public class HttpClientBuilder
    {
        private string _authToken;
        private string _contentType;
        private HttpMessageHandler _httpMessageHandler;

        /// <summary>
        /// set the authentication token to be used for the client
        /// </summary>
        /// <param name="authToken"></param>
        /// <returns></returns>
        public HttpClientBuilder WithAuthToken(string authToken)
        {
            _authToken = authToken;
            return this;
        }
        /// <summary>
        /// set the content type for the client
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public HttpClientBuilder WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }
        /// <summary>
        /// set the custom HttpMessageHanlder for the client
        /// </summary>
        /// <param name="httpMessageHandler"></param>
        /// <returns></returns>
        public HttpClientBuilder WithHttpMessageHandler(HttpMessageHandler httpMessageHandler)
        {
            _httpMessageHandler = httpMessageHandler;
            return this;
        }

        /// <summary>
        /// builds a new HttpClient
        /// </summary>
        /// <returns></returns>
        public HttpClient Build()
        {
            // With no handler, HttpClient uses its default handler. A supplied handler is passed
            // in and is disposed with the client.
            var httpClient = _httpMessageHandler == null ? new HttpClient() : new HttpClient(_httpMessageHandler);

            var requestHeaders = httpClient.DefaultRequestHeaders;
            // A null or empty content type adds no Accept header.
            if (!string.IsNullOrEmpty(_contentType))
                requestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(_contentType));

            if (!string.IsNullOrEmpty(_authToken))
            {
                // The token goes out as a Bearer Authorization header. A null or empty token
                // leaves it unset and skips the log line.
                requestHeaders.Add("Authorization", "Bearer " + _authToken);

                Log.Message("URL Header : " + requestHeaders?.Accept?.ToString(), "", LogChannels.None);
            }

            return httpClient;
        }
    }
}
