/*
 * Creates HttpClient instances through a fluent builder that collects an optional Accept content
 * type and an optional bearer token. Each With call overwrites the previous value. Build then
 * applies the stored values as default request headers on a new client.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Foundation.Core.BusinessLayer.Logger;


namespace Foundation.Core.BusinessLayer.Http
{
    public class HttpClientBuilder
    {
        private string _authToken;
        private string _contentType;

        public HttpClientBuilder WithAuthToken(string authToken)
        {
            _authToken = authToken;
            return this;
        }

        public HttpClientBuilder WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }

        /// <summary>
        /// Every call returns a new HttpClient. Calling Build twice gives two independent clients
        /// with the same headers.
        /// </summary>
        public HttpClient Build()
        {
            var httpClient = new HttpClient();
            var httpRequestHeaders = httpClient.DefaultRequestHeaders;

            // A null or empty content type adds no Accept header at all, rather than adding an
            // empty one.
            if (!string.IsNullOrEmpty(_contentType))
                httpRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(_contentType));
            
            // The token is sent as "Bearer " plus the raw token, so the caller passes the token
            // without a scheme prefix.
            if (!string.IsNullOrEmpty(_authToken))
            {
                httpRequestHeaders.Add("Authorization", "Bearer " + _authToken);
                // The log line masks the token with asterisks. It is written only when a token is
                // present, so a content-type-only client logs nothing.
                Log.Message("URL Header : Accept: " + httpRequestHeaders.Accept + ", Authorization: Bearer ***", LogChannels.None);
            }
            
            return httpClient;
        }    
    }
}
