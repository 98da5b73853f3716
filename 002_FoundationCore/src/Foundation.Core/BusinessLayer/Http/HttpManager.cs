using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    /// Sends GET, POST, PUT and PATCH requests through one cached HttpClient. GET, POST and PUT
    /// turn send failures into HttpOperationResultState values. Argument checks throw, and PATCH
    /// lets send exceptions reach the caller.
    /// </summary>
    public class HttpManager : IHttpManager
    {
        private const string LogTag = "HttpManager";
        private const int RequestTimeout = 30;

        private readonly IConnectivityManager _connectivityManager;
        private readonly ISerializationService _serializationService;

        /// <summary>
        /// The client is reused across calls and replaced only when the token changes. Headers
        /// added by AddToHeader live on it, so they are lost when it is rebuilt.
        /// </summary>
        private HttpClient _httpClient;

        public HttpManager(IConnectivityManager connectivityManager, ISerializationService serializationService)
        {
            _connectivityManager = connectivityManager;
            _serializationService = serializationService;
        }

        /// <summary>
        /// Whether any precondition has failed. No point in making HTTP requests then!
        /// </summary>
        /// <param name="method"> The <see cref="HttpMethod"/> of interest. </param>
        /// <param name="argsAsJson">The HTTP request as a string.</param>
        /// <returns>true if precondition has failed, false otherwise.</returns>
        private bool IsPreConditionFailed(HttpMethod method, string argsAsJson = null)
        {
            // Connectivity is checked first, so an offline device fails every method, including
            // GET, without building a request.
            if (!_connectivityManager.IsInternetConnected())
            {
                return true;
            }
            // Only POST and PUT need a body. An empty serialized body stops them here, and other
            // methods are never checked for one.
            if (HttpMethod.Post == method || HttpMethod.Put == method)
            {
                if (string.IsNullOrEmpty(argsAsJson))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///     Prepares an <see cref="HttpClient" />.
        /// </summary>
        /// <param name="authToken"></param>
        /// <param name="contentType"></param>
        /// <returns> <see cref="HttpClient" /> </returns>
        public virtual HttpClient GetHttpClient(AuthenticationToken authToken, string contentType)
        {
            // The cached client is reused only when its Authorization parameter equals the token
            // value. contentType is not compared, so a reused client keeps the content type it was
            // first built with.
            if (_httpClient != null && _httpClient.DefaultRequestHeaders.Authorization != null && _httpClient.DefaultRequestHeaders.Authorization.Parameter == authToken.Value)
            {
                return _httpClient;
            }

            var builder = new HttpClientBuilder()
                .WithAuthToken(authToken.Value)
                .WithContentType(contentType);

            // This replaces the cached client, so later calls and header changes act on the new
            // one.
            _httpClient = builder.Build();
            return _httpClient;
        }

        /// <summary>
        ///     Prepares a <see cref="CancellationToken" />.
        /// </summary>
        /// <param name="timeOutInMs">The request timeout in milliseconds</param>
        /// <returns></returns>
        private CancellationToken GetCancellationToken(int timeOutInMs)
        {
            // The source is linked to no caller token, so the timeout is the only cancellation.
            // For example, 60000 cancels the send after 60 seconds.
            var tokenSource = new CancellationTokenSource();
            tokenSource.CancelAfter(TimeSpan.FromMilliseconds(timeOutInMs));
            return tokenSource.Token;
        }

        /// <summary>
        ///     Makes an "HTTP GET" request to the URL with model of type <typeparamref name="TModel"/> and returns a structure that
        ///     describes the results of the HTTP request.
        /// </summary>
        /// <typeparam name="TModel">The type of the model for serializing the response received from the HTTP operation performed.</typeparam>
        /// <param name="args">The request and configuration parameters.</param>
        /// <returns>A structure that describes the results of the HTTP request.</returns>
        public async Task<GetModelResult<TModel>> GetModelAsync<TModel>(GetModelArgs<TModel> args)
        {
            // Missing args or Url throw to the caller instead of producing a result state.
            if (args == null)
            {
                throw new ArgumentNullException("Args must be set");
            }
            if (args.Url == null)
            {
                throw new ArgumentException("Invalid URL provided");
            }

            // When offline, this returns PreconditionFailed before any client or request is
            // created.
            if (IsPreConditionFailed(HttpMethod.Get))
            {
                return new GetModelResult<TModel>(HttpOperationResultState.PreconditionFailed);
            }

            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType); ;
            var request = new HttpRequestMessage(HttpMethod.Get, args.Url.AbsoluteUri);

            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    // Headers.Add validates names and values. It runs before the try block, so a
                    // rejected header throws to the caller rather than becoming a result state.
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                Log.Message("URI : " + args.Url.AbsoluteUri);

                // A send that outlives TimeoutInMs is cancelled and surfaces as
                // TaskCanceledException.
                var result = await httpClient.SendAsync(request, GetCancellationToken(args.TimeoutInMs));
                return await ReadGetOperationResponseContent<TModel>(result);
            }
            catch (TaskCanceledException ex)
            {
                // This handler must stay ahead of the general Exception handler, or timeouts would
                // be reported as ServiceUnavailable.
                Log.Exception(ex);
                return new GetModelResult<TModel>(HttpOperationResultState.RequestTimeout);
            }
            catch (ArgumentNullException ex)
            {
                // An ArgumentNullException raised while sending is reported as NoContent rather
                // than as an error state.
                Log.Exception(ex);
                return new GetModelResult<TModel>(HttpOperationResultState.NoContent);
            }
            catch (HttpRequestException ex)
            {
                // Transport failures map to ServiceUnavailable, the same state as any other
                // unexpected exception below.
                Log.Exception(ex);
                return new GetModelResult<TModel>(HttpOperationResultState.ServiceUnavailable);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new GetModelResult<TModel>(HttpOperationResultState.ServiceUnavailable);
            }
        }

        /// <summary>
        ///     Reads HTTP response content(body)
        /// </summary>
        /// <typeparam name="TModel">The type of the response model.</typeparam>
        /// <param name="httpResponseMessage">
        ///     <see cref="HttpResponseMessage" /> Sent by the server in response to the HTTP
        ///     request sent by the HttpClient.
        /// </param>
        /// <returns>
        ///     <see cref="GetModelResult{TModel}" /> Result of the HTTP Get operation along with updates from server and the
        ///     message.
        /// </returns>
        private async Task<GetModelResult<TModel>> ReadGetOperationResponseContent<TModel>(HttpResponseMessage httpResponseMessage)
        {
            // None is only a starting value; every branch below overwrites it.
            var result = new GetModelResult<TModel>(HttpOperationResultState.None);
            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                result.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else if (httpResponseMessage.Content == null)
            {
                Log.Warning("HttpManager Response body is null for Get request");
                result.ResultState = HttpOperationResultState.NoContent;
            }
            else
            {
                try
                {
                    string responseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                    Log.Message("responseBody : " + responseBody);
                    // The numeric status is cast straight into the enum. A code with no named
                    // member keeps its number here, for example 418, and is not turned into
                    // NotMapped.
                    result.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;
                    Log.Message("ResultState : " + result.ResultState);
                    result.Headers = httpResponseMessage.Headers;
                    // Deserialization runs for every status, including error responses. If reading
                    // or deserializing throws, the catch replaces the state with NoContent.
                    result.Model = _serializationService.DeserializeJsonString<TModel>(responseBody);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    result.ResultState = HttpOperationResultState.NoContent;
                }
            }
            return result;
        }

        /// <summary>
        ///     Makes an "HTTP POST" request to the URL with the given model of type <typeparamref name="TModel"/> and returns a structure
        ///     that describes the results of the HTTP request.
        /// </summary>
        /// <typeparam name="TModel">The type of the model for serializing the response received from the HTTP operation performed.</typeparam>
        /// <param name="args">
        ///     The request and configuration parameters. All instances of type <see cref="PostModelArgs{TModel}"/> are valid.
        /// </param>
        /// <returns>A structure that describes the results of the HTTP request.</returns>
        public async Task<PostModelResult> PostModelAsync<TModel>(PostModelArgs<TModel> args)
        {
            // Serialization comes first because the precondition check needs the body text to
            // decide whether POST may proceed.
            var requestBody = _serializationService.SerializeJsonString(args.Model);
            if (IsPreConditionFailed(HttpMethod.Post, requestBody))
            {
                return new PostModelResult(HttpOperationResultState.PreconditionFailed);
            }
            // The content type is set on the body here and also passed to GetHttpClient, where a
            // reused client keeps its earlier one.
            HttpContent content = new StringContent(requestBody, Encoding.UTF8, args.ContentType);

            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType);
            var request = new HttpRequestMessage(HttpMethod.Post, args.Url.AbsoluteUri) { Content = content };

            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                Log.Message("Url : " + args.Url.AbsoluteUri);
                Log.Message("Content : " + requestBody);
                // A timeout here surfaces as TaskCanceledException and becomes RequestTimeout
                // below.
                var result = await httpClient.SendAsync(request, GetCancellationToken(args.TimeoutInMs));
                return await ReadPostOperationResponseContent<TModel>(result);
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
        ///     Reads HTTP response content(body)
        /// </summary>
        /// <typeparam name="TModel">The type of the response model.</typeparam>
        /// <param name="httpResponseMessage">
        ///     <see cref="HttpResponseMessage" /> Sent by the server in response to the HTTP
        ///     request sent by the HttpClient.
        /// </param>
        /// <returns>
        ///     <see cref="PostModelResult" /> Result of the HTTP Post operation along with updates from server and the
        ///     message.
        /// </returns>
        private async Task<PostModelResult> ReadPostOperationResponseContent<TModel>(HttpResponseMessage httpResponseMessage)
        {
            // None is only a starting value; each branch below overwrites it.
            var result = new PostModelResult(HttpOperationResultState.None);
            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                result.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else
            {
                try
                {
                    // Content is read without a null check. Any exception falls to the catch and
                    // yields NoContent, with Headers left null.
                    var responseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                    result.Headers = httpResponseMessage.Headers;
                    // The status is cast straight into the enum, so an unnamed code keeps its
                    // numeric value.
                    result.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;
                    result.ModelAsJson = responseBody;
                    Log.Message("responseBody : " + responseBody);
                    Log.Message("ResultState : " + result.ResultState);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    result.ResultState = HttpOperationResultState.NoContent;
                }
            }
            return result;
        }

        /// <summary>
        ///     Makes an "HTTP PUT" request to the URL with the content of type <typeparamref name="TModel"/> and returns
        ///     a structure that describes the results of the HTTP request.
        /// </summary>
        /// <typeparam name="TModel">The type of the model for serializing the response received from the HTTP operation performed.</typeparam>
        /// <param name="args">
        ///     The request and configuration parameters. All instances of type <see cref="PutModelArgs{TModel}"/> are valid.
        /// </param>
        /// <returns>A structure that describes the results of the HTTP request.</returns>
        public async Task<PutModelResult> PutModelAsync<TModel>(PutModelArgs<TModel> args)
        {
            // Serialization comes first because the precondition check needs the body text to
            // decide whether PUT may proceed.
            var requestBody = _serializationService.SerializeJsonString(args.Model);
            if (IsPreConditionFailed(HttpMethod.Put, requestBody))
            {
                return new PutModelResult(HttpOperationResultState.PreconditionFailed);
            }
            HttpContent content = new StringContent(requestBody, Encoding.UTF8, args.ContentType);
            
            var httpClient = GetHttpClient(args.AuthenticationToken, args.ContentType);
            var request = new HttpRequestMessage(HttpMethod.Put, args.Url.AbsoluteUri) { Content = content };

            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            try
            {
                // A timeout here surfaces as TaskCanceledException and becomes RequestTimeout
                // below.
                var result = await httpClient.SendAsync(request, GetCancellationToken(args.TimeoutInMs));
                return await ReadPutOperationResponseContent<TModel>(result);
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
        /// Makes an "Http Patch" request to the URL with the given model of type <typeparamref name="TModel"/>
        /// and returns a structure that describes the results of the HTTP request.
        /// </summary>
        /// <typeparam name="TModel">The type of the model for serializing the response received from the HTTP operation performed.</typeparam>
        /// <param name="args">
        /// The request and configuration parameters. All instances of type <see cref="PatchModelArgs{TModel}"/> are valid.
        /// </param>
        /// <returns> A structure that describes the results of the <see cref="HttpClientExtension.PatchAsync"/> request.</returns>
        public async Task<PatchModelResult> PatchModelAsync<TModel>(PatchModelArgs<TModel> args)
        {
            // Comparing with default(TModel) rejects a null reference model. For a value type it
            // also rejects the default value, for example 0 for int.
            if (args.Url == null || Equals(args.Model, default(TModel)))
            {
                throw new ArgumentException("PatchModelArgs invalid");
            }

            var authenticationToken = args.AuthenticationToken;
            var contentType = args.ContentType;

            // PATCH skips the connectivity check and the try/catch of the other methods. Timeouts
            // and transport errors reach the caller as exceptions.
            var httpClient = GetHttpClient(authenticationToken, contentType);
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), args.Url.AbsoluteUri);

            if (args.Headers != null)
            {
                foreach (var header in args.Headers)
                {
                    request.Headers.Add(header.Key, header.Value);
                }
            }

            // The body is built through the overridable CreateHttpContentFrom, so subclasses can
            // change how it is serialized.
            request.Content = CreateHttpContentFrom(args.Model, args.ContentType);
            var cancellationToken = GetCancellationToken(args.TimeoutInMs);

            var response = await httpClient.SendAsync(request, cancellationToken);
            // The status goes through Enum.TryParse, not a direct cast, and the body is never
            // read. Only the state, ReasonPhrase and headers are returned.
            var patchModelResult = GetHttpOperationResultStateFromResponse(response);

            return new PatchModelResult(patchModelResult, response.ReasonPhrase) { Headers = response.Headers };
        }

        /// <summary>
        /// Creates an HttpContent by serializing the object using JSON
        /// </summary>
        /// <typeparam name="TModel">The type of the object</typeparam>
        /// <param name="modelToCreateHttpContentFor">The object to serialize.</param>
        /// <param name="contentType">The content type of the HTTP operation.</param>
        /// <returns>The <see cref="HttpContent"/>.</returns>
        public virtual HttpContent CreateHttpContentFrom<TModel>(TModel modelToCreateHttpContentFor, string contentType)
        {
            // By default the model is sent as UTF-8 JSON text with the given content type.
            return new StringContent(_serializationService.SerializeJsonString(modelToCreateHttpContentFor), Encoding.UTF8, contentType);
        }

        /// <summary>
        /// Determines the <see cref="HttpOperationResultState"/> by checking the <see cref="HttpResponseMessage.StatusCode"/> of the response.
        /// </summary>
        /// <param name="responseMessage">The response message received from the server after a HTTP operation.</param>
        /// <returns>The <see cref="HttpOperationResultState"/></returns>
        private static HttpOperationResultState GetHttpOperationResultStateFromResponse(HttpResponseMessage responseMessage)
        {
            var responseStatusCode = responseMessage.StatusCode;
            HttpOperationResultState result;
            // The status is parsed from its decimal text, for example 404 becomes the string
            // "404".
            if (!Enum.TryParse((int)responseStatusCode + "", out result))
            {
                Log.Error(string.Format("The response status code received: {0} was not mapped", responseStatusCode));
                return HttpOperationResultState.NotMapped;
            }
            return result;
        }

        /// <summary>
        ///     Reads HTTP response content(body)
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="httpResponseMessage">
        ///     <see cref="HttpResponseMessage" /> Sent by the server in response to the HTTP
        ///     request sent by the HttpClient.
        /// </param>
        /// <returns>
        ///     <see cref="PutModelResult" /> Result of the HTTP Put operation along with updates from server and the
        ///     message.
        /// </returns>
        private async Task<PutModelResult> ReadPutOperationResponseContent<TModel>(HttpResponseMessage httpResponseMessage)
        {
            // None is only a starting value; each branch below overwrites it.
            var result = new PutModelResult(HttpOperationResultState.None);
            if (httpResponseMessage == null)
            {
                Log.Warning("HttpManager Response is null");
                result.ResultState = HttpOperationResultState.ServiceUnavailable;
            }
            else
            {
                // This read has no try/catch of its own. A failure, including a null Content,
                // propagates to PutModelAsync's handlers and becomes a result state there.
                var responseBody = await httpResponseMessage.Content.ReadAsStringAsync();
                // The status is cast straight into the enum, so an unnamed code keeps its numeric
                // value.
                result.ResultState = (HttpOperationResultState)httpResponseMessage.StatusCode;
                result.ModelAsJson = responseBody;
                result.Headers = httpResponseMessage.Headers;
            }
            return result;
        }

        public ChangeHeaderResult AddToHeader(ChangeHeaderArgs args)
        {
            try
            {
                // The header goes on the cached client, so it applies to every later request until
                // GetHttpClient rebuilds it for another token. Before the first request
                // _httpClient is null, and the exception is logged and reported as Failed.
                _httpClient.DefaultRequestHeaders.Add(args.Key, args.Value);
                return ChangeHeaderResult.Success;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return ChangeHeaderResult.Failed;
            }
        }

        public ChangeHeaderResult RemoveFromHeader(ChangeHeaderArgs args)
        {
            try
            {
                // Remove drops every value under Key. A key that was never present still reports
                // Success, because Remove only returns false for it.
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
