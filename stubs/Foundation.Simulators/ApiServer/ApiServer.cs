// Stand-in for the app's REST servers: one loopback HTTP server on 127.0.0.1 (a free port) that serves the routes of
// the account, licence-key and billing servers (AccountRoutes.cs), the Microsoft identity/Store, offers and tracking
// servers (StoreRoutes.cs) and the radio directory, update and remote-config servers (DataRoutes.cs, from ApiServerData.json).
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;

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

    private readonly HttpListener _listener = new();
    private readonly Func<ApiRequest, ApiReply>[] _routes;

    public ApiServer()
    {
        var port = FreePort();
        BaseUrl = $"http://127.0.0.1:{port}";
        _routes = [Account.Handle, Store.Handle, Data.Handle];
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        _ = Task.Run(ServeAsync);
    }

    public string BaseUrl { get; }

    public AccountRoutes Account { get; } = new();

    public StoreRoutes Store { get; } = new();

    public DataRoutes Data { get; } = new();

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }
            catch (HttpListenerException)
            {
                return;
            }
            _ = Task.Run(() => Answer(context));
        }
    }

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

    public void Dispose()
    {
        _listener.Stop();
        _listener.Close();
    }
}
