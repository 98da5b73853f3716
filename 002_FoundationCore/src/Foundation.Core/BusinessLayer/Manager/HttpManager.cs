/*
 * Sends HTTP DELETE, GET, POST and PUT requests and turns each outcome, failures included, into an
 * HttpResponse holding a status code and body text. Each public method first calls
 * IsPreConditionFailed, which checks the injected network adapter and, for POST and PUT, that a
 * body was given; if the check fails, it returns PreconditionFailed without sending anything.
 * Otherwise it builds a fresh HttpClient over one static shared handler, awaits the call under a
 * 30-second cancellation token, and reads the result in GetResponseBody. Caught timeouts are
 * logged as RequestTimeout, and any other caught exception as ServiceUnavailable.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// Result of every HttpManager call; the status is either the server's code or one chosen
    /// locally for a failure.
    /// </summary>
    public class HttpResponse
    {
        public HttpStatusCode HttpStatusCode { get; set; }
        public string HttpResponseBody { get; set; }

        public HttpResponse(HttpStatusCode statusCode, string responseBody)
        {
            HttpStatusCode = statusCode;
            HttpResponseBody = responseBody;
        }

        /// <summary>
        /// Used for locally produced failures, so HttpResponseBody stays null.
        /// </summary>
        public HttpResponse(HttpStatusCode statusCode)
        {
            HttpStatusCode = statusCode;
        }
    }

    public class HttpManager : IHttpManager
    {
        private const string LogTag = "HttpManager";
        /// <summary>
        /// Seconds allowed before GetCancellationToken cancels a request.
        /// </summary>
        private const int RequestTimeout = 30;
        private readonly INetworkAdapter _networkAdapter;
        /// <summary>
        /// One handler shared by all clients so its connections are reused; with UseCookies false,
        /// cookies from responses are not stored or sent again automatically.
        /// </summary>
        private static readonly HttpClientHandler SharedHandler = new HttpClientHandler { UseCookies = false };

        public HttpManager(INetworkAdapter networkAdapter)
        {
            _networkAdapter = networkAdapter;
        }

        public async Task<HttpResponse> Delete(string url, string authToken = null,
            string contentType = "application/json")
        {
            try
            {
                // Checked before any client is built, so an offline call returns at once without a
                // network attempt.
                if (IsPreConditionFailed(HttpMethod.Delete))
                {
                    return new HttpResponse(HttpStatusCode.PreconditionFailed);
                }
                var httpResponseMessage =
                    await GetHttpClient(HttpMethod.Delete, authToken, contentType).DeleteAsync(url,
                        GetCancellationToken());
                return await GetResponseBody(HttpMethod.Delete, httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                // Reached when the 30-second token cancels the call, so it is reported as a
                // timeout rather than a service failure.
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.RequestTimeout);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a refused connection or a bad URL, becomes
                // ServiceUnavailable.
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.ServiceUnavailable);
            }
        }

        public async Task<HttpResponse> Get(string url, string authToken = null,
            string contentType = "application/json")
        {
            try
            {
                if (IsPreConditionFailed(HttpMethod.Get))
                {
                    return new HttpResponse(HttpStatusCode.PreconditionFailed);
                }
                var httpResponseMessage =
                    await GetHttpClient(HttpMethod.Get, authToken, contentType).GetAsync(url, GetCancellationToken());
                return await GetResponseBody(HttpMethod.Get, httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.RequestTimeout);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.ServiceUnavailable);
            }
        }

        public async Task<HttpResponse> Post(string url, string argsAsJson, string authToken = null, string contentType = "application/json")
        {
            try
            {
                // Also fails on a null or empty body, so an empty POST is not sent.
                if (IsPreConditionFailed(HttpMethod.Post, argsAsJson))
                {
                    return new HttpResponse(HttpStatusCode.PreconditionFailed);
                }
                // The body is encoded as UTF-8, so the Content-Type header becomes, for example,
                // application/json; charset=utf-8.
                var content = new StringContent(argsAsJson, Encoding.UTF8, contentType);
                var  httpResponseMessage =
                    await GetHttpClient(HttpMethod.Post, authToken, contentType).PostAsync(url, content,
                        GetCancellationToken());
                return await GetResponseBody(HttpMethod.Post, httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.RequestTimeout);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new HttpResponse(HttpStatusCode.ServiceUnavailable);
            }
        }

        public async Task<HttpResponse> Put(string url,  string argsAsJson, string authToken = null,
            string contentType = "application/json")
		{
			try
			{
				if (IsPreConditionFailed(HttpMethod.Put, argsAsJson))
				{
					return new HttpResponse(HttpStatusCode.PreconditionFailed);
				}
				var content = new StringContent(argsAsJson, Encoding.UTF8, contentType);
				var  httpResponseMessage =
					await GetHttpClient(HttpMethod.Put, authToken, contentType).PutAsync(url, content,
						GetCancellationToken());
				return await GetResponseBody(HttpMethod.Put, httpResponseMessage);
			}
			catch (TaskCanceledException ex)
			{
				Log.Exception(ex);
				return new HttpResponse(HttpStatusCode.RequestTimeout);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return new HttpResponse(HttpStatusCode.ServiceUnavailable);
			}
		}

        /// <summary>
        /// Returns true when the adapter reports no connection, or when a POST or PUT has a null or
        /// empty body; GET and DELETE pass no body, so only connectivity matters for them.
        /// </summary>
        private bool IsPreConditionFailed(HttpMethod method, string argsAsJson = null)
        {
            if (!_networkAdapter.IsInternetConnected())
            {
                return true;
            }
            if ((HttpMethod.Post == method || HttpMethod.Put == method) && string.IsNullOrEmpty(argsAsJson))
            {
                return true;
            }
            return false;
        }

        private HttpClient GetHttpClient(HttpMethod method, string authToken, string contentType)
        {
            // Passing false for disposeHandler keeps SharedHandler usable after this client is
            // released, so later requests can reuse it.
            var client = new HttpClient(SharedHandler, false);
            if (!string.IsNullOrEmpty(authToken))
            {
                // Sent as a custom header named authToken, not as an Authorization header.
                client.DefaultRequestHeaders.Add("authToken", authToken);
            }
            if (HttpMethod.Get == method || HttpMethod.Delete == method)
            {
                // Accept is set only for GET and DELETE; POST and PUT carry the type on their
                // StringContent instead.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
            }
            return client;
        }

        private CancellationToken GetCancellationToken()
        {
            // A new source for each request, so every call gets its own 30-second deadline,
            // counted from just before sending.
            var ctSource = new CancellationTokenSource();
            ctSource.CancelAfter(TimeSpan.FromSeconds(RequestTimeout));
            return ctSource.Token;
        }

        private async Task<HttpResponse> GetResponseBody(HttpMethod method, HttpResponseMessage httpResponseMessage)
        {
            // A null message is treated like an unreachable service.
            if (null == httpResponseMessage)
            {
                Log.Warning(string.Format("{0} Response is null", LogTag));
                return new HttpResponse(HttpStatusCode.ServiceUnavailable);
            }
            string responseBody = null;
            // A missing body on GET is reported as NoContent, replacing the server's status; for
            // other methods the real status is kept with a null body.
            if (null == httpResponseMessage.Content)
            {
                if (HttpMethod.Get == method)
                {
                    Log.Warning(string.Format("{0} Response body is null for Get request", LogTag));
                    return new HttpResponse(HttpStatusCode.NoContent);
                }
            }
            else
            {
                // Read for any status code, so error responses also return their body text.
                responseBody = await httpResponseMessage.Content.ReadAsStringAsync();
            }
            // Non-success codes such as 404 pass through unchanged, so callers must check
            // HttpStatusCode themselves.
            return new HttpResponse(httpResponseMessage.StatusCode, responseBody);
        }
    }
}
