/*
 * Sends real HTTP requests from the manager built by HttpRig to a local EchoServer, whose answers
 * describe the request it received and whose Requests list records each request. Each test gets a
 * new server and connectivity stub, and the server is disposed after the test. The tests cover
 * each verb, headers that persist across requests, offline and argument preconditions, and how
 * status codes, timeouts and unreachable hosts map to result states.
 */
using Foundation.Core.BusinessLayer.HttpManager;
using Xunit;
using Echo = Foundation.Core.Tests.Http.EchoServer.Echo;

namespace Foundation.Core.Tests.Http
{
    [Collection("Http")]
    public class HttpManagerTests : IDisposable
    {
        private readonly EchoServer _server = new();
        private readonly HttpRig.Connectivity _connectivity = new();
        private readonly IHttpManager _http;

        public HttpManagerTests()
        {
            _http = HttpRig.NewHttpManager(_connectivity);
        }

        public void Dispose() => _server.Dispose();

        private static Dictionary<string, string> Custom(string value) => new() { ["X-Custom"] = value };

        /// <summary>
        /// Shared by all tests as a static; no test changes it.
        /// </summary>
        private static readonly Echo Model = new() { Body = "payload" };

        [Fact]
        public async Task GetReadsTheModelWithTokenAndHeaders()
        {
            var args = new GetModelArgsBuilder<Echo>().WithUrl(_server.Url()).WithAuthenticationToken(new AuthenticationTokenBuilder().WithTokenValue("tok").Build())
                .WithHeaders(Custom("get")).WithTimeout(5000).Build();

            var result = await _http.GetModelAsync(args);

            // The echoed model reports the method, authorization header and X-Custom header the
            // server saw, so these assertions check what was actually sent.
            Assert.Equal(HttpOperationResultState.Success, result.ResultState);
            Assert.Equal("GET", result.Model.Method);
            Assert.Equal("Bearer tok", result.Model.Authorization);
            Assert.Equal("get", result.Model.Custom);
        }

        [Fact]
        public async Task PostSendsTheSerializedModel()
        {
            var args = new PostModelArgsBuilder<Echo>().WithUrl(_server.Url()).WithModel(Model).WithHeaders(Custom("post")).Build();

            var result = await _http.PostModelAsync(args);

            // A POST maps to Created, while the PUT and PATCH tests below expect Success.
            Assert.Equal(HttpOperationResultState.Created, result.ResultState);
            var sent = Assert.Single(_server.Requests);
            Assert.Equal("post", sent.Custom);
            Assert.Equal("payload", Newtonsoft.Json.JsonConvert.DeserializeObject<Echo>(sent.Body).Body);
            // Removing the space after each colon lets the match hold whatever spacing the
            // serializer puts between key and value.
            Assert.Contains("\"Method\":\"POST\"", result.ModelAsJson.Replace("\": ", "\":"));
        }

        [Fact]
        public async Task PutSendsTheSerializedModel()
        {
            var args = new PutModelArgs<Echo> { Url = new Uri(_server.Url()), Model = Model, AuthenticationToken = new AuthenticationToken("t") };

            var result = await _http.PutModelAsync(args);

            Assert.Equal(HttpOperationResultState.Success, result.ResultState);
            var sent = Assert.Single(_server.Requests);
            Assert.Equal("PUT", sent.Method);
            Assert.Contains("payload", sent.Body);
            Assert.Contains("\"Authorization\":\"Bearer t\"", result.ModelAsJson.Replace("\": ", "\":"));
        }

        [Fact]
        public async Task PatchSendsTheSerializedModel()
        {
            var args = new PatchModelArgsBuilder<Echo>().WithUrl(_server.Url()).WithModel(Model).WithContentType("application/json").WithTimeoutInMs(5000).Build();

            var result = await _http.PatchModelAsync(args);

            Assert.Equal(HttpOperationResultState.Success, result.ResultState);
            var sent = Assert.Single(_server.Requests);
            Assert.Equal("PATCH", sent.Method);
            Assert.Contains("payload", sent.Body);
        }

        [Fact]
        public async Task HeadersAddedAndRemovedApplyToTheNextRequests()
        {
            var token = new AuthenticationToken("kept");
            // Before any request, the manager answers a header change with Failed; the first GET
            // below comes before the successful add.
            Assert.Equal(ChangeHeaderResult.Failed, _http.AddToHeader(new ChangeHeaderArgs("X-Custom", "early")));
            var get = new GetModelArgs<Echo> { Url = new Uri(_server.Url()), AuthenticationToken = token };
            await _http.GetModelAsync(get);

            Assert.Equal(ChangeHeaderResult.Success, _http.AddToHeader(new ChangeHeaderArgs("X-Custom", "added")));
            Assert.Equal("added", (await _http.GetModelAsync(get)).Model.Custom);
            // Removing by key with a null value clears the header, so the next request sends no
            // X-Custom.
            Assert.Equal(ChangeHeaderResult.Success, _http.RemoveFromHeader(new ChangeHeaderArgs("X-Custom", null)));
            Assert.Null((await _http.GetModelAsync(get)).Model.Custom);
        }

        [Fact]
        public async Task HeadersOfTheSameKeyReplaceTheirValue()
        {
            var token = new AuthenticationToken("one");
            var get = new GetModelArgs<Echo> { Url = new Uri(_server.Url()), AuthenticationToken = token };
            // Headers passed in request args apply to that request only: the later plain GET sends
            // no X-Custom.
            await _http.GetModelAsync(new GetModelArgs<Echo> { Url = get.Url, AuthenticationToken = token, Headers = Custom("r1") });
            await _http.GetModelAsync(new GetModelArgs<Echo> { Url = get.Url, AuthenticationToken = token, Headers = Custom("r2") });
            await _http.PostModelAsync(new PostModelArgs<Echo> { Url = get.Url, AuthenticationToken = token, Model = Model, Headers = Custom("p") });
            await _http.GetModelAsync(get);

            _http.AddToHeader(new ChangeHeaderArgs("X-Custom", "v1"));
            // Adding a key that is already present succeeds and replaces its value, so only v3 is
            // sent.
            Assert.Equal(ChangeHeaderResult.Success, _http.AddToHeader(new ChangeHeaderArgs("X-Custom", "v3")));
            await _http.GetModelAsync(get);

            // Expected sequence: r1 and r2 from the two GETs, p from the POST, null from the plain
            // GET, then v3 from the persistent header.
            Assert.Equal(["r1", "r2", "p", null, "v3"], _server.Requests.Select(request => request.Custom));
        }

        [Fact]
        public async Task OfflineRequestsFailTheirPreconditionWithoutCallingTheServer()
        {
            // With the connectivity stub offline, every verb fails its precondition before any
            // request reaches the server.
            _connectivity.Online = false;
            var url = _server.Url();

            Assert.Equal(HttpOperationResultState.PreconditionFailed, (await _http.GetModelAsync(new GetModelArgsBuilder<Echo>().WithUrl(url).Build())).ResultState);
            Assert.Equal(HttpOperationResultState.PreconditionFailed, (await _http.PostModelAsync(new PostModelArgsBuilder<Echo>().WithUrl(url).WithModel(Model).Build())).ResultState);
            Assert.Equal(HttpOperationResultState.PreconditionFailed, (await _http.PutModelAsync(new PutModelArgs<Echo> { Url = new Uri(url), Model = Model })).ResultState);
            Assert.Empty(_server.Requests);
        }

        [Fact]
        public async Task ServerAnswersMapToTheirResultStates()
        {
            // The status paths make the server answer with that status code.
            var failed = await _http.GetModelAsync(new GetModelArgsBuilder<Echo>().WithUrl(_server.Url("status/500")).Build());
            var empty = await _http.GetModelAsync(new GetModelArgsBuilder<Echo>().WithUrl(_server.Url("status/204")).Build());
            var unauthorized = await _http.PatchModelAsync(new PatchModelArgsBuilder<Echo>().WithUrl(_server.Url("status/401")).WithModel(Model).Build());
            var unmapped = await _http.PatchModelAsync(new PatchModelArgsBuilder<Echo>().WithUrl(_server.Url("status/418")).WithModel(Model).Build());

            Assert.Equal(HttpOperationResultState.InternalServerError, failed.ResultState);
            Assert.Equal(HttpOperationResultState.NoContent, empty.ResultState);
            // A 204 answer has no body, so the model stays null.
            Assert.Null(empty.Model);
            Assert.Equal(HttpOperationResultState.Unauthorized, unauthorized.ResultState);
            // 418 has no mapping of its own and falls to NotMapped.
            Assert.Equal(HttpOperationResultState.NotMapped, unmapped.ResultState);
        }

        [Fact]
        public async Task TimeoutsAndUnreachableServersGiveTheirResultStates()
        {
            // The slow path answers later than the 200 ms timeout, which gives RequestTimeout.
            var slow = await _http.GetModelAsync(new GetModelArgsBuilder<Echo>().WithUrl(_server.Url("slow")).WithTimeout(200).Build());
            string closedUrl;
            // The server is created only to get a URL and is disposed at once, so nothing listens
            // there and the POST cannot connect.
            using (var closed = new EchoServer())
            {
                closedUrl = closed.Url();
            }

            var unreachable = await _http.PostModelAsync(new PostModelArgsBuilder<Echo>().WithUrl(closedUrl).WithModel(Model).Build());

            Assert.Equal(HttpOperationResultState.RequestTimeout, slow.ResultState);
            Assert.Equal(HttpOperationResultState.ServiceUnavailable, unreachable.ResultState);
        }

        [Fact]
        public async Task InvalidArgumentsAreRefused()
        {
            await Assert.ThrowsAsync<ArgumentNullException>(() => _http.GetModelAsync<Echo>(null));
            // Args without a Url, and a PATCH without a model, throw ArgumentException rather than
            // returning a result state.
            await Assert.ThrowsAsync<ArgumentException>(() => _http.GetModelAsync(new GetModelArgs<Echo>()));
            await Assert.ThrowsAsync<ArgumentException>(() => _http.PatchModelAsync(new PatchModelArgsBuilder<Echo>().WithUrl(_server.Url()).Build()));
        }
    }
}
