/*
 * Sends GET, POST, PUT and PATCH requests through one cached HttpClient and turns each response or
 * failure into a result object carrying an HttpOperationResultState. The public Get and Patch
 * methods check their arguments synchronously and then hand off to private async workers. Post and
 * Put first serialize the model and then run the connectivity and body check in
 * IsPreConditionFailed. Each call gets its client from GetHttpClient, copies per-call headers onto
 * its own HttpRequestMessage, sends with a timeout token from GetCancellationToken and passes the
 * response to a reader for that verb. AddToHeader and RemoveFromHeader edit the default headers of
 * that same cached client, so they only take effect once a client has been built, and they then
 * affect every later request sent with it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.HttpManager.PatchExtension;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// The network gateway.
    /// </summary>
    public class HttpManager : IHttpManager
    {
        private const string LogTag = nameof(HttpManager);

        private readonly IHttpMessageHandlerService _httpMessageHandlerService;
        private readonly IConnectivityManager _connectivityManager;
        private readonly ISerializationService _serializationService;
        /// <summary>
        /// Shared by all calls and replaced by GetHttpClient when the token changes; default
        /// headers set through AddToHeader live on this instance, so a rebuild discards them.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpManager"/> class.
        /// </summary>
        /// <param name="connectivityManager">Connectivity manager.</param>
        /// <param name="serializationService">Serialization service.</param>
        /// <param name="httpMessageHandlerService">Httpmessagehandler service.</param>
        public HttpManager(IConnectivityManager connectivityManager, ISerializationService serializationService, IHttpMessageHandlerService httpMessageHandlerService)
        {
            _connectivityManager = connectivityManager;
            _serializationService = serializationService;
            _httpMessageHandlerService = httpMessageHandlerService;
        }

        /// <summary>Checks if the device has an active internet connection, and checks if the http method contains
        /// a body if applicable.
        /// </summary>
        /// <returns><c>true</c>, if precondition failed, <c>false</c> otherwise.</returns>
        /// <param name="method">The http method used for the http request.</param>
        /// <param name="argsAsJson">Arguments as json in cases where the argument contains a body such as Post and Put operations.</param>
        private bool IsPreConditionFailed(HttpMethod method, string argsAsJson = null)
        {
            // Connectivity is checked first, so an offline device reports PreconditionFailed even
            // for a Post or Put with a valid body.
            if (!_connectivityManager.IsInternetConnected())
            {
                return true;
            }

            // Only Post and Put carry a body, so a null or empty serialized string fails the check
            // for them; for Get a connected device always passes.
            if (method == HttpMethod.Post || method == HttpMethod.Put)
            {
                return string.IsNullOrEmpty(argsAsJson);
            }

            return false;
        }

        /// <summary>Gets the http client with a given content type and authentication token.
        /// </summary>
        /// <returns>The http client.</returns>
        /// <param name="authToken">Authentication token instance containing the token value and scheme.</param>
        /// <param name="contentType">The content type in string value.</param>
        public virtual HttpClient GetHttpClient(AuthenticationToken authToken, string contentType)
        {
            // If the _httpClient authorization value is null then the client would need to be re-built.
            // otherwise if its not null, the authorization parameter is compared to token value in the args they are not the same the client requires to be rebuilt.
            if (_httpClient?.DefaultRequestHeaders.Authorization != null && _httpClient.DefaultRequestHeaders.Authorization.Parameter == authToken.Value)
            {
                // Reached when the Bearer token stored by HttpClientBuilder matches: a header
                // added as "Bearer abc" parses to Parameter "abc", equal to authToken.Value "abc".
                // Only the token is compared, so the Accept header the client was built with is
                // kept. An empty token adds no Authorization header, so Authorization stays null
                // and every call builds a new client.
                return _httpClient;
            }

            // A new message handler is requested from the service for every rebuild.
            var httpClientBuilder = new HttpClientBuilder()
                .WithAuthToken(authToken.Value)
                .WithContentType(contentType)
                .WithHttpMessageHandler(_httpMessageHandlerService.GetHttpMessageHandler());

            // Headers added to the previous client through AddToHeader do not carry over to this
            // one.
            _httpClient = httpClientBuilder.Build();
            return _httpClient;
        }

        /// <summary>
        /// The token fires once timeOutInMs has passed from this call, so the clock starts just
        /// before SendAsync. With the 60000 default, a request still running after 60 seconds makes
        /// SendAsync throw TaskCanceledException, which the callers map to RequestTimeout.
        /// </summary>
        private CancellationToken GetCancellationToken(int timeOutInMs)
        {
            var cancellationToken = new CancellationTokenSource();
            cancellationToken.CancelAfter(TimeSpan.FromMilliseconds(timeOutInMs));
            return cancellationToken.Token;
        }

        /// <summary>
        /// Not async, so argument errors are thrown to the caller at once instead of being stored
        /// in the returned Task; the async work lives in GetModelInternalAsync.
        /// </summary>
        public Task<GetModelResult<TModel>> GetModelAsync<TModel>(GetModelArgs<TModel> args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args", "Is null");
            }

            // default(Uri) is null, so this rejects only a missing URL; any non-null Uri passes.
            if (args.Url == default(Uri))
            {
                throw new ArgumentException("Invalid URL provided");
            }

            return GetModelInternalAsync(args);
        }

        private async Task<GetModelResult<TModel>> GetModelInternalAsync<TModel>(GetModelArgs<TModel> args)
        {
            // Get has no body, so only connectivity is checked.
            if (IsPreConditionFailed(HttpMethod.Get))
            {
                return new GetModelResult<TModel>(HttpOperationResultState.PreconditionFailed);
            }

            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType);
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, args.Url.AbsoluteUri);
            if (args.Headers != null)
            {
                // Per-call headers go on the request message rather than on the shared client, so
                // they apply to this request only. This loop runs before the try block, so an
                // invalid header name or value throws out of the method instead of becoming a
                // result state.
                foreach (var header in args.Headers)
                {
                    httpRequestMessage.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                Log.Message("Valid args for GetModelAsync");
                var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, GetCancellationToken(args.TimeoutInMs));
                return await ReadGetOperationResponseContent<TModel>(httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                // Cancellation from the timeout token surfaces as TaskCanceledException, so it is
                // reported as RequestTimeout.
                return new GetModelResult<TModel>(HttpOperationResultState.RequestTimeout);
            }
            catch (ArgumentNullException ex)
            {
                Log.Exception(ex);
                return new GetModelResult<TModel>(HttpOperationResultState.NoContent);
            }
            catch (HttpRequestException ex)
            {
                Log.Exception(ex);
                // Failures at the connection level, such as an unreachable host, surface from
                // SendAsync as HttpRequestException.
                return new GetModelResult<TModel>(HttpOperationResultState.ServiceUnavailable);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                // Any other exception is logged and mapped to the same state as
                // HttpRequestException.
                return new GetModelResult<TModel>(HttpOperationResultState.ServiceUnavailable);
            }
        }

        /// <summary>
        /// Reads the get operation response content.
        /// </summary>
        /// <returns>The <see cref="T:GetModelResult"/> object containing the result state for the get operation and the deserialized model as a response of the network operation</returns>
        /// <param name="httpResponseMessage">HttpResponseMessage</param>
        /// <typeparam name="TModel">The model type</typeparam>
        private async Task<GetModelResult<TModel>> ReadGetOperationResponseContent<TModel>(HttpResponseMessage httpResponseMessage)
        {
            // None is only a starting value; each branch below overwrites it.
            var getModelResult = new GetModelResult<TModel>(HttpOperationResultState.None);

            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                getModelResult.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else if (httpResponseMessage.Content == null)
            {
                Log.Warning("HttpManager Response body is null for Get request");
                getModelResult.ResultState = HttpOperationResultState.NoContent;
            }
            else
            {
                try
                {
                    var httpResponseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                    // The status code is cast straight to the enum, so its number is kept even
                    // when the enum has no member for it; a 404 becomes state 404. The body is
                    // still deserialized for non-success codes.
                    getModelResult.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;

                    Log.Message("ResultState for GET request: " + getModelResult.ResultState);
                    getModelResult.Model = _serializationService.DeserializeJsonString<TModel>(httpResponseBody);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    // A failure while reading or deserializing replaces the status-code state set
                    // above, so a response whose body makes the deserializer throw ends as
                    // NoContent whatever its status.
                    getModelResult.ResultState = HttpOperationResultState.NoContent;
                }
            }

            return getModelResult;
        }

        public async Task<PostModelResult> PostModelAsync<TModel>(PostModelArgs<TModel> args)
        {
            // The model is serialized before the precondition check, so serialization runs even
            // when the device is offline; the resulting string is the body that
            // IsPreConditionFailed tests.
            var serializedModel = await _serializationService.SerializeJsonStringAsync(args.Model);
            if (IsPreConditionFailed(HttpMethod.Post, serializedModel))
            {
                return new PostModelResult(HttpOperationResultState.PreconditionFailed);
            }

            // The content type is set on the request body here, and GetHttpClient also uses it for
            // the client's Accept header whenever it builds a new client.
            var content = new StringContent(serializedModel, Encoding.UTF8, args.ContentType);
            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType);

            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, args.Url.AbsoluteUri) { Content = content };
            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    httpRequestMessage.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                Log.Message("Valid args for PostModelAsync");
                var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, GetCancellationToken(args.TimeoutInMs));
                return await ReadPostOperationResponseContent(httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                return new PostModelResult(HttpOperationResultState.RequestTimeout);
            }
            catch (ArgumentNullException ex)
            {
                Log.Exception(ex);
                return new PostModelResult(HttpOperationResultState.NoContent);
            }
            catch (HttpRequestException ex)
            {
                Log.Exception(ex);
                return new PostModelResult(HttpOperationResultState.ServiceUnavailable);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new PostModelResult(HttpOperationResultState.ServiceUnavailable);
            }
        }

        /// <summary>
        /// Reads the post operation response content.
        /// </summary>
        /// <returns>The <see cref="T:PostModelResult"/> object containing the result state for the post operation.</returns>
        /// <param name="httpResponseMessage">HttpResponseMessage</param>
        private async Task<PostModelResult> ReadPostOperationResponseContent(HttpResponseMessage httpResponseMessage)
        {
            var postModelResult = new PostModelResult(HttpOperationResultState.None);

            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                postModelResult.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else
            {
                try
                {
                    var httpResponseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                    // Response headers are copied so callers can read them; the body is kept as a
                    // raw string and not deserialized.
                    postModelResult.Headers = httpResponseMessage.Headers;
                    postModelResult.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;
                    postModelResult.ModelAsJson = httpResponseBody;

                    Log.Message("ResultState for POST operation: " + postModelResult.ResultState);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    // A failure while reading the body replaces the status-code state with
                    // NoContent.
                    postModelResult.ResultState = HttpOperationResultState.NoContent;
                }
            }

            return postModelResult;
        }

        /// <summary>
        /// Sends an Http Put request.
        /// </summary>
        /// <returns>The put model async.</returns>
        /// <param name="args">Arguments.</param>
        /// <typeparam name="TModel">The Model type of the body.</typeparam>
        public async Task<PutModelResult> PutModelAsync<TModel>(PutModelArgs<TModel> args)
        {
            // Same order as Post: serialize, check connectivity and the body, then build and send
            // the request.
            var serializedModel = await _serializationService.SerializeJsonStringAsync(args.Model);
            if (IsPreConditionFailed(HttpMethod.Put, serializedModel))
            {
                return new PutModelResult(HttpOperationResultState.PreconditionFailed);
            }

            var content = new StringContent(serializedModel, Encoding.UTF8, args.ContentType);
            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType);

            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Put, args.Url.AbsoluteUri) { Content = content };
            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    httpRequestMessage.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, GetCancellationToken(args.TimeoutInMs));
                // ReadPutOperationResponseContent has no try of its own, so a failure while
                // reading the body is caught by the blocks below and mapped by exception type.
                return await ReadPutOperationResponseContent(httpResponseMessage);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                return new PutModelResult(HttpOperationResultState.RequestTimeout);
            }
            catch (ArgumentNullException ex)
            {
                Log.Exception(ex);
                return new PutModelResult(HttpOperationResultState.NoContent);
            }
            catch (HttpRequestException ex)
            {
                Log.Exception(ex);
                return new PutModelResult(HttpOperationResultState.ServiceUnavailable);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new PutModelResult(HttpOperationResultState.ServiceUnavailable);
            }
        }


        /// <summary>
        /// Sends an Http Patch request.
        /// </summary>
        /// <returns>The patch model async.</returns>
        /// <param name="args">Arguments.</param>
        /// <typeparam name="TModel">The Model type of the body.</typeparam>
        public Task<PatchModelResult> PatchModelAsync<TModel>(PatchModelArgs<TModel> args)
        {
            // Checked synchronously, like GetModelAsync. Comparing with default(TModel) rejects a
            // null model for reference types; for value types it also rejects a model equal to its
            // default, e.g. an int model of 0.
            if (args.Url == default(Uri) || Equals(args.Model, default(TModel)))
            {
                throw new ArgumentException("PatchModelArgs invalid");
            }

            return PatchModelInternalAsync(args);
        }

        /// <summary>
        /// Unlike the other verbs, this has no connectivity check and no catch blocks, so a timeout
        /// or network failure reaches the caller as an exception from the returned Task rather than
        /// as a result state.
        /// </summary>
        private async Task<PatchModelResult> PatchModelInternalAsync<TModel>(PatchModelArgs<TModel> args)
        {
            var authenticationToken = args.AuthenticationToken;
            var contentType = args.ContentType;

            var httpClient = GetHttpClient(authenticationToken, contentType);

            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Patch, args.Url.AbsoluteUri);
            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    httpRequestMessage.Headers.Add(header.Key, header.Value);
                }
            }

            // The body is built through the virtual CreateHttpContentFrom, so a subclass can
            // change how the model is encoded.
            httpRequestMessage.Content = CreateHttpContentFrom(args.Model, args.ContentType);
            var getCancellationToken = GetCancellationToken(args.TimeoutInMs);
            var httpResponse = await httpClient.SendAsync(httpRequestMessage, getCancellationToken);
            // The body is not read; the status is mapped through the defined enum members, and the
            // server's ReasonPhrase becomes the message.
            var result = GetHttpOperationResultStateFromResponse(httpResponse);

            return new PatchModelResult(result, httpResponse.ReasonPhrase);
        }

        /// <summary>
        /// Uses the synchronous serializer, whereas Post and Put await SerializeJsonStringAsync.
        /// </summary>
        public virtual HttpContent CreateHttpContentFrom<TModel>(TModel modelToCreateHttpContentFor, string contentType)
        {
            return new StringContent(_serializationService.SerializeJsonString(modelToCreateHttpContentFor), Encoding.UTF8, contentType);
        }

        private static HttpOperationResultState GetHttpOperationResultStateFromResponse(HttpResponseMessage responseMessage)
        {
            var responseStatusCode = responseMessage.StatusCode;

            // The status is turned into its number, parsed as the enum and then checked with
            // IsDefined, because TryParse accepts any numeric string even when no member matches.
            // A code of 200 is kept if the enum defines 200; a code with no member parses but
            // fails IsDefined, which gives NotMapped.
            if (Enum.TryParse(((int)responseStatusCode).ToString(), out HttpOperationResultState result) && Enum.IsDefined(result))
            {
                return result;
            }

            Log.Error($"The response status code received: {responseStatusCode} was not mapped");

            return HttpOperationResultState.NotMapped;
        }

        /// <summary>
        /// Reads the put operation response content.
        /// </summary>
        /// <returns>The <see cref="T:PutModelResult"/> object containing the result state for the Put operation.</returns>
        /// <param name="httpResponseMessage">HttpResponseMessage</param>
        private async Task<PutModelResult> ReadPutOperationResponseContent(HttpResponseMessage httpResponseMessage)
        {
            var postModelResult = new PutModelResult(HttpOperationResultState.None);

            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                postModelResult.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else
            {
                // Response headers are not copied here; PutModelResult holds only the state, the
                // message and the body.
                var httpResponseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                postModelResult.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;
                postModelResult.ModelAsJson = httpResponseBody;
            }

            return postModelResult;
        }

        /// <summary>
        /// Inserts a value into the existing headers or updates a value if it already exists
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public ChangeHeaderResult AddToHeader(ChangeHeaderArgs args)
        {
            try
            {
                // Removing first makes this an upsert, because Add alone would append another
                // value to an existing key. The change goes on the shared client's default
                // headers, so it applies to every later request until GetHttpClient rebuilds the
                // client for a new token. If no client has been built yet, _httpClient is null and
                // the resulting exception is caught and reported as Failed.
                _httpClient.DefaultRequestHeaders.Remove(args.Key);
                _httpClient.DefaultRequestHeaders.Add(args.Key, args.Value);
                return ChangeHeaderResult.Success;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return ChangeHeaderResult.Failed;
            }
        }

        /// <summary>
        /// Removes the value from the header based on the key name
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public ChangeHeaderResult RemoveFromHeader(ChangeHeaderArgs args)
        {
            try
            {
                // Remove returns false for a key that is not present, so a missing key still
                // reports Success.
                _httpClient.DefaultRequestHeaders.Remove(args.Key);
                return ChangeHeaderResult.Success;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return ChangeHeaderResult.Failed;
            }
        }
    }
}
