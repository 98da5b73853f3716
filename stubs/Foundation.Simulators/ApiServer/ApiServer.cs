// Stand-in for the app's REST servers: one loopback HTTP server on 127.0.0.1 (a free port) that serves the routes of
// the account, licence-key and billing servers (AccountRoutes.cs), the Microsoft identity/Store, offers and tracking
// servers (StoreRoutes.cs) and the radio directory, update and remote-config servers (DataRoutes.cs, from ApiServerData.json).
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Foundation.Simulators.VersionCheck;

namespace Foundation.Simulators.ApiServer;

/// <summary>One request as the routes see it.</summary>
public sealed record ApiRequest(string Method, string Path, NameValueCollection Query, string Body, string Bearer)
{
    // The clients write enums by name (Refit's serializer) or by number.
    private static readonly JsonSerializerOptions ReadJson = new(ApiServer.Json) { Converters = { new JsonStringEnumConverter() } };

    public T Read<T>() => JsonSerializer.Deserialize<T>(Body, ReadJson);

    public NameValueCollection Form => HttpUtility.ParseQueryString(Body);
}

/// <summary>The answer of a route: an HTTP status and a body serialized as JSON.</summary>
public sealed record ApiReply(int Status, object Body)
{
    public static ApiReply Ok(object body) => new(200, body);
}

public sealed class ApiServer : IDisposable
{
    internal static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    private readonly LoopbackHttpServer _server;
    private readonly Func<ApiRequest, ApiReply>[] _routes;

    public ApiServer()
    {
        _routes = [Account.Handle, Store.Handle, Data.Handle];
        _server = new LoopbackHttpServer(context =>
        {
            Answer(context);
            return Task.CompletedTask;
        });
        BaseUrl = _server.BaseUrl.TrimEnd('/');
    }

    public string BaseUrl { get; }

    public AccountRoutes Account { get; } = new();

    public StoreRoutes Store { get; } = new();

    public DataRoutes Data { get; } = new();

    private void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
        var auth = request.Headers["Authorization"];
        var apiRequest = new ApiRequest(request.HttpMethod, request.Url.AbsolutePath, HttpUtility.ParseQueryString(request.Url.Query),
            reader.ReadToEnd(), auth != null && auth.StartsWith("Bearer ") ? auth[7..] : null);

        ApiReply reply;
        try
        {
            reply = _routes.Select(route => route(apiRequest)).FirstOrDefault(r => r != null) ?? new ApiReply(404, new { reason = "no such route" });
        }
        catch (Exception e)
        {
            reply = new ApiReply(e is JsonException ? 400 : 500, new { reason = e.Message });
        }

        var bytes = JsonSerializer.SerializeToUtf8Bytes(reply.Body, reply.Body.GetType(), Json);
        context.Response.StatusCode = reply.Status;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }

    public void Dispose() => _server.Dispose();
}
